/*
 * Turns any object into a flat list of rows, each holding a label, display text and the raw value,
 * for a drill-down viewer. UpdateParam chooses how to convert: lists give one row per element,
 * dictionaries one row per entry, and other objects one row per reflected property. The rows are
 * published through SetSuccess. Tapping a row runs ItemTappedExecute, which opens a new
 * ZRealDataDetail page for that row's raw value and first expands JSON strings into maps.
 * TappedCommand sends a row's text to the system share sheet.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Interface;
using Shared.Core.Log;
using Shared.Core.Model;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using Syncfusion.DataSource.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using IDictionary = System.Collections.IDictionary;

namespace Shared.Business.ZDeveloper
{
    public class ZRealDataDetailViewModel : SearchWaitListViewViewModel<ZRealDataDetailItem>
    {
        public Command TappedCommand { get; set; }

        public ZRealDataDetailViewModel()
        {
            TappedCommand = new Command(OnItemTappedShare);
        }

        public void UpdateParam(object obj)
        {
            // Order matters: a value that is both an IList and an IDictionary is handled as a
            // list, and anything that is neither falls through to property reflection.
            var items = obj is IList list ? GetList(list) :
                obj is IDictionary dict ? GetDict(dict) : GetObjects(obj);
            SetSuccess(items.ToObservableCollection());
        }

        void OnItemTappedShare(object obj)
        {
            var item = obj as ZRealDataDetailItem;
            // Item2 (display text) becomes the shared text and Item1 (label) its title.
            Share.RequestAsync(new ShareTextRequest()
            {
                Text = item.Item2,
                Title = item.Item1
            });
        }

        public override async void ItemTappedExecute(ZRealDataDetailItem t)
        {
            var title = t.Item1;
            var value = t.Item3;
            // Only reference-type values open a page, so value types such as int or bool, and
            // null, are ignored; strings pass because string is a class.
            if (value == null || !value.GetType().IsClass)
            {
                return;
            }

            if (IsValidJson(value))
            {
                try
                {
                    // JObject.Parse throws for a JSON array, so array strings such as "[1,2]"
                    // continue in the catch block below.
                    var o = JObject.Parse(value.ToString());
                    var dict = new Dictionary<string, string>();
                    foreach (var kvP in o)
                    {
                        // Nested objects or arrays are kept as their JSON text, which lets the
                        // next page expand them again when tapped.
                        dict.Put(kvP.Key, kvP.Value?.ToString());
                    }

                    await Navigation.PushAsync(new ZRealDataDetail(title, dict));
                }
                catch (Exception e)
                {
                    // Array elements are keyed by position, so "[\"a\",\"b\"]" becomes {0:"a",
                    // 1:"b"}, while "[]" shows a toast instead of opening a page.
                    var jArray = JArray.Parse(value.ToString());
                    if (jArray.Count > 0)
                    {
                        var dict = new Dictionary<int, string>();
                        var pos = 0;
                        foreach (var jToken in jArray)
                        {
                            dict.Put(pos, jToken.ToString());
                            pos++;
                        }

                        await Navigation.PushAsync(new ZRealDataDetail(title, dict));
                    }
                    else
                    {
                        Toast.Show("Không có dữ liệu");
                    }
                    
                    Logger.Debug("+++++++++++++++", e.Message);
                }
            }
            else
            {
                await Navigation.PushAsync(new ZRealDataDetail(title, value));
            }
        }

        List<ZRealDataDetailItem> GetList(IList obj)
        {
            var values = (IList) obj;
            var items = new List<ZRealDataDetailItem>();
            for (var i = 0; i < values.Count; i++)
            {
                var val = values[i];
                // Checks run in order and the first match wins: DescriptionModel uses its
                // Description as the text, IKey uses ToString, and any other element is labelled
                // by its index.
                if (val is DescriptionModel<string> descriptionModel)
                {
                    items.Add(new ZRealDataDetailItem(descriptionModel.Key, descriptionModel.Description, val));
                }
                else if (val is IKey<string> value)
                {
                    items.Add(new ZRealDataDetailItem(value.Key, val.ToString(), val));
                }
                else
                {
                    // A null element still gets a row, with the text "null" and a null raw value.
                    items.Add(new ZRealDataDetailItem(i.ToString() ?? "", val?.ToString() ?? "null", val));
                }
            }

            return items;
        }

        List<ZRealDataDetailItem> GetDict(IDictionary obj)
        {
            var values = (IDictionary) obj;
            var items = new List<ZRealDataDetailItem>();
            // Each entry is labelled by its key's text, and a null value is shown as "null".
            foreach (DictionaryEntry kvP in values) items.Add(new ZRealDataDetailItem(kvP.Key.ToString(), kvP.Value?.ToString() ?? "null", kvP.Value));

            return items;
        }

        List<ZRealDataDetailItem> GetObjects(object obj)
        {
            //get base class 
            var baseType = obj.GetType().BaseType;
            var list = obj.GetType().GetProperties().ToList();
            if (baseType != null)
            {
                // The base type's public properties are placed ahead of the list read from the
                // runtime type.
                var baseList = baseType.GetProperties().ToList();
                list.InsertRange(0, baseList);
            }

            return list.Select(info =>
                {
                    string value;
                    object rawValue = null;
                    var name = info.Name;
                    try
                    {
                        // GetValue throws for indexer properties and for getters that fail; the
                        // catch below turns both cases into a "null" row.
                        rawValue = info.GetValue(obj, null);
                        if (rawValue != null)
                        {
                            // The check is made on the owning object's type, not on the property
                            // value's type. When it passes, the value is serialized to JSON;
                            // otherwise its ToString text is used.
                            value = Utils.IsPrimitiveType(obj.GetType()) ? JsonConvert.SerializeObject(rawValue) : rawValue.ToString();
                        }
                        else
                        {
                            value = "null";
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.Debug($"ZRealDataDetail GetObjects Exception", e);
                        value = "null";
                    }

                    return new ZRealDataDetailItem(name, value, rawValue);
                })
                .ToList();
        }

        List<ZRealDataDetailItem> GetJsonObjects(string obj)
        {
            // Deserializing without a target type yields Json.NET token objects, whose own
            // properties are then reflected.
            var o = JsonConvert.DeserializeObject(obj);
            return GetObjects(o);
        }

        static bool IsValidJson(object obj)
        {
            // Only actual string instances can count as JSON.
            if (obj == null || obj.GetType() != typeof(string)) return false;
            var str = obj.ToString().Trim();
            // The bracket check skips parsing for plain text; surrounding whitespace is trimmed
            // first, so " {\"a\":1} " still qualifies.
            if (str.StartsWith("{") && str.EndsWith("}") || str.StartsWith("[") && str.EndsWith("]"))
                try
                {
                    // Any parse failure is logged to the console and reported as false rather than
                    // thrown.
                    JToken.Parse(str);
                    return true;
                }
                catch (JsonReaderException jex)
                {
                    Console.WriteLine(jex.Message);
                    return false;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                    return false;
                }
            return false;
        }
    }
}
