/*
 * Holds one star level's rating prompt: its title, content, button text, whether to show reasons,
 * and the reason notes. Two Update overloads fill it from either model version and return the same
 * instance, so construction and filling chain in one expression, as RatingDict.Put does.
 */
using System.Collections.Generic;
using System.Linq;
using Shared.Connect.Http;
using Shared.Core.MVVM;
using Shared.Business.Languages;

namespace Shared.Business.PartnerComponents.WeldeMex.Rating
{
    public class RatingStarViewModel : BindableBase
    {
        public List<RateNoteModelV3> NoteList { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public string TextCommand { get; set; }
        public bool IsReasonListShow { get; set; }
        public int StarsNumber;

        public RatingStarViewModel Update(RatingStarModel ratingStarModel)
        {
            TextCommand = ratingStarModel.TextCommand;
            Content = ratingStarModel.Content;
            Title = ratingStarModel.Title;
            IsReasonListShow = ratingStarModel.IsReasonListShow;
            // Copies each note into a new RateNoteModelV3, choosing Name through ToLang from
            // NameVi and NameEn; a null NoteList stays null.
            NoteList = ratingStarModel.NoteList?.Select(model => new RateNoteModelV3
            {
                FeedbackTypeId = model.FeedbackTypeId,
                Name = model.NameVi.ToLang(model.NameEn),
                ImageLink = model.ImageLink,
                LikeDislike = model.LikeDislike,
                Rating = model.Rating,
                ExtendJson = model.ExtendJson
            })?.ToList();
            StarsNumber = (int)ratingStarModel.Rating;
            return this;
        }

        public RatingStarViewModel Update(RatingStarModelV3 ratingStarModel)
        {
            TextCommand = ratingStarModel.TextCommand;
            Content = ratingStarModel.Content;
            Title = ratingStarModel.Title;
            IsReasonListShow = ratingStarModel.IsReasonListShow;
            // Keeps the incoming list itself rather than a copy, so later changes to that list
            // show here too.
            NoteList = ratingStarModel.NoteList;
            StarsNumber = (int)ratingStarModel.Rating;
            return this;
        }
    }
}
