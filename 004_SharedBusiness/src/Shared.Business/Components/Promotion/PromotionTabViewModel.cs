/*
 * Loads the user's promotion news list, wraps each item in its own view model, and tracks which
 * items have been read in a dictionary kept in SharedCache. The tab view model builds its request
 * once from the session user. View creation, refresh, retry, Reload and Update all funnel into one
 * loader. The loader checks connectivity, calls the promotions controller, and sets the wait state
 * to no-network, no-result, error or result. Tapping an item marks it read in both the cache and
 * the item, then opens its link in a web view page.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Shared.Business.Form;
using Shared.Business.Languages;
using Shared.Business.Storage;
using Shared.Business.Storage.Preference;
using Shared.Connect.ApiCore;
using Shared.Connect.Http;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Syncfusion.DataSource.Extensions;
using Xamarin.Forms;
using Image = Shared.Core.Resources.Images;

namespace Shared.Business.Components.Promotion
{
     public class PromotionTabViewModel : WaitListViewViewModel<PromotionNewViewModel>, IPromotionTab
     {
          /// <summary>
          /// Stays null when no user is in session at construction, and the loader still passes it
          /// to the controller.
          /// </summary>
          private readonly PromotionNewsRequest _request;

          public override async void OnCreateView()
          {
               base.OnCreateView();
               await GetListPromotions();
          }


          public PromotionTabViewModel()
          {
               // The location is fixed at zero, so the request varies only by the stored phone and
               // password.
               if (SessionStore.User != null)
                    _request = new PromotionNewsRequest
                    {
                         Phone = SessionStore.User.Phone,
                         Password = SessionStore.User.Password,
                         CurrentLocationLat = 0f,
                         CurrentLocationLong = 0f
                    };

               // Shows the offline state right away; the loader checks connectivity again on every
               // call.
               if (!IsNetConnected()) 
                    SetNotNetwork();
          }

          #region Event Request

          protected override async Task RefreshRequest()
          {
               await GetListPromotions();
          }

          protected override async void RetryErrorExecute()
          {
               await GetListPromotions();
          }




          private async Task GetListPromotions()
          {
               if (!IsNetConnected())
               {
                    SetNotNetwork();
                    return;
               }

               // The IsError predicate flags a reply whose PromotionNewLst is empty, and the
               // no-result and error handlers show the same empty-list message. OnFinish calls
               // RefreshComplete to end the refresh indicator.
               await new GetPromotionNewsController().OnSubscribe(_request).IsError(response => response.PromotionNewLst.Count == 0)
                    .OnNoResult(r => SetNoResult(Strings.NewsPromotionEmpty))
                    .OnError((i, response) => SetError(Strings.NewsPromotionEmpty))
                    .OnFinish(RefreshComplete)
                    .OnComplete(response =>
                    {
                         // Each new item is marked read if its id is already a key in the cached
                         // dictionary, so read marks carry over across reloads.
                         var dict = SharedCache.PromotionNewsReads;
                         WaitState = WaitViewState.Result;
                         DataSet = response.PromotionNewLst.Select(
                              x =>
                              {
                                   var newVm = new PromotionNewViewModel(x).Update();
                                   newVm.IsRead = dict.ContainsKey(newVm.Model.PromotionNewId);
                                   return newVm;
                              }
                         ).ToObservableCollection();
                    });
          }



          #endregion
          #region Public Event

          public async void Reload()
          {
               await GetListPromotions();
          }




          public async void Update()
          {
               // Skips the fetch when a list is already shown. Any other state (offline, error,
               // empty) triggers a load, whereas Reload always fetches.
               if (WaitState == WaitViewState.Result)
                    return;

               await GetListPromotions();
          }



          public override void ItemTappedExecute(PromotionNewViewModel promotion)
          {
               base.ItemTappedExecute(promotion);
               // The ContainsKey check keeps Dictionary.Add from throwing on an id that is already
               // stored.
               if (!promotion.IsRead && !SharedCache.PromotionNewsReads.ContainsKey(promotion.Model.PromotionNewId))
               {
                    var newReads = SharedCache.PromotionNewsReads;
                    newReads.Add(promotion.Model.PromotionNewId, promotion.Model.PromotionNewId.ToString());
                    // Reassigning the property after Add hands the updated dictionary back to the
                    // SharedCache setter.
                    SharedCache.PromotionNewsReads = newReads;
               }

               promotion.IsRead = true;

               // LanguageManager picks between the TitleVi/TitleEn and LinkVi/LinkEn pairs for the
               // page title and URL.
               PageMap.Next(new WebViewPage(new WebViewPageParams
               {
                    Title = LanguageManager.GetDefaultStrings(promotion.Model.TitleVi, promotion.Model.TitleEn),
                    Header = Strings.NewsPromotionTitle,
                    IsVisibleTitle = true,
                    VisibleImage = true,
                    ImageSource = promotion.ThumbStr,
                    TintColor = Color.Transparent,
                    WebUrl = LanguageManager.GetDefaultStrings(promotion.Model.LinkVi, promotion.Model.LinkEn)
               }));

          }
          #endregion
     }

     public class PromotionNewViewModel : ViewViewModel<Connect.Http.PromotionNews>
     {
          #region Property

          public string ThumbStr { get; set; }
          public string DateTimeStr { get; set; }

          private bool _isRead;
          public bool IsRead
          {
               get => _isRead;
               set => SetProperty(ref _isRead, value);
          }

          #endregion

          /// <summary>
          /// Passes null to the base and sets Model afterwards. Update must be called to fill
          /// ThumbStr and DateTimeStr.
          /// </summary>
          public PromotionNewViewModel(PromotionNews promotionNews) : base(null)
          {
               Model = promotionNews;

          }

          #region Helper

          public PromotionNewViewModel Update()
          {
               try
               {
                    // Falls back to the IcAboutLogo image when the item has no thumbnail. If an
                    // exception is thrown here, it is swallowed and ThumbStr keeps its previous
                    // value.
                    ThumbStr = !string.IsNullOrEmpty(Model.Thumb) ? Model.Thumb : Image.IcAboutLogo;
               }
               catch (Exception)
               {
               }


               DateTimeStr = Utils.ConvertLongToFullDate(Model.CreatedTime);

               // Returns itself so the loader can chain construction and Update in one expression.
               return this;
          }

          #endregion
     }
}
