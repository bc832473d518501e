/*
 * A Syncfusion picker for scheduling a booking up to six days ahead, with columns for hour
 * (00–23), minute in 5-minute steps, and day (a today label plus the next six days). The
 * constructor builds the column collections once and groups them in Date, which becomes the
 * ItemsSource. On each selection change, the chosen values are turned into a DateTime. If the
 * CurrentSeconds difference from now is under 900, the selection is reset to the earliest slot
 * today.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Shared.Business.Utilities;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Syncfusion.SfPicker.XForms;
using SelectionChangedEventArgs = Syncfusion.SfPicker.XForms.SelectionChangedEventArgs;

namespace Shared.Business.Components.Home.Confirm
{
	public class DateTimePicker : SfPicker
	{
		internal Dictionary<string, string> Months { get; set; }
		public ObservableCollection<object> Date { get; set; }
		internal ObservableCollection<object> Day { get; set; }
		internal ObservableCollection<object> Month { get; set; }
		internal ObservableCollection<object> Year { get; set; }
		internal ObservableCollection<object> Hour { get; set; }
		internal ObservableCollection<object> Minute { get; set; }

		public ObservableCollection<string> Headers { get; set; }

		public DateTimePicker()
		{
			Months = new Dictionary<string, string>();

			Date = new ObservableCollection<object>();
			Day = new ObservableCollection<object>();
			Month = new ObservableCollection<object>();
			Year = new ObservableCollection<object>();
			Hour = new ObservableCollection<object>();
			Minute = new ObservableCollection<object>();

			//Populate the hours, minutes and days
			PopulateDateCollection();
			ItemsSource = Date;
			SelectionChanged += CustomDatePicker_SelectionChanged;
			ShowFooter = true;
			ShowHeader = true;
			ShowColumnHeader = false;
		}

		//Picker view selection changed event
		void CustomDatePicker_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			UpdateDays(Date, e);
		}

		public void UpdateDays(ObservableCollection<object> Date, SelectionChangedEventArgs e)
		{
			// This only acts once a previous, non-empty selection exists, so the first selection
			// is ignored.
			if (e.OldValue != null && e.NewValue != null && e.OldValue is ObservableCollection<object> &&
				(e.OldValue as ObservableCollection<object>).Count > 0)
			{
				// NewValue is read by column index: hour, minute, then day.
				var valueLst = e.NewValue as System.Collections.IList;
				var HourValue = valueLst[0];
				var MinuteValue = valueLst[1];
				var day = valueLst[2];
				var strDate = string.Empty;
				var strDay = string.Empty;
				if (day.Equals(Strings.BookConfirmScheduleCurrentDay))
				{
					strDate = DateTime.Now.Day.ToString();
					strDay = DateTime.Now.Month.ToString();
				}
				else
				{
					// Every 'T' is removed from the label, then its last two space-separated
					// tokens are taken as day of month (strDate) and month (strDay). int.Parse
					// below needs both to be numeric.
					var lstStr = day.ToString().Replace("T", "").Split(' ');
					var lst = lstStr.Length;
					strDate = lstStr[lst - 2];
					strDay = lstStr[lst - 1];
				}

				var year = DateTime.Now.Year;
				// A month earlier than the current one means next year. For example, a 2 January
				// pick made on 29 December gives next year's date.
				if (int.Parse(strDay) < DateTime.Now.Month)
				{
					year = DateTime.Now.AddYears(1).Year;
				}

				// The seconds are copied from now, so only the hour, minute and date separate the
				// two times being compared.
				var selectedTime = new DateTime(year, int.Parse(strDay), int.Parse(strDate), int.Parse(HourValue.ToString()),
					int.Parse(MinuteValue.ToString()), DateTime.Now.Second);

				if ((selectedTime.CurrentSeconds() - DateTime.Now.CurrentSeconds()) < 900)
				{
					UpdateScheduleDefault();
				}
			}
		}

		private void UpdateScheduleDefault()
		{
			var scheduleValues = new ObservableCollection<object>();
			// Example: at 10:57, adding 15 minutes gives 11:12, which rounds up to 11:15. At
			// 14:42, it gives 14:57; since the minute is over 55 it becomes 15:00, because minutes
			// 56–59 would otherwise round to 60, which is not in the minute column.
			var currentDateTime = DateTime.Now.AddMinutes(15);
			if (currentDateTime.Minute > 55)
			{
				currentDateTime = currentDateTime.AddHours(1);
				currentDateTime = currentDateTime.AddMinutes(-currentDateTime.Minute);
			}

			if (currentDateTime.Hour < 10)
			{
				scheduleValues.Add("0" + currentDateTime.Hour);
			}
			else
			{
				scheduleValues.Add("" + currentDateTime.Hour);
			}

			var value = currentDateTime.Minute % 5 > 0 ? (currentDateTime.Minute / 5) * 5 + 5 : currentDateTime.Minute;
			if (value < 10)
			{
				scheduleValues.Add("0" + value);
			}
			else
			{
				scheduleValues.Add("" + value);
			}

			var strCurrentDay = Strings.BookConfirmScheduleCurrentDay;
			// Set label "Today"
			scheduleValues.Add(strCurrentDay);
			SelectedItem = scheduleValues;
		}

		private void PopulateDateCollection()
		{
			//Populate the hours
			for (int i = 0; i < 24;
				i++)
			{
				// Values are zero-padded so they match the strings built in UpdateScheduleDefault.
				if (i < 10)
				{
					Hour.Add("0" + i);
				}
				else
				{
					Hour.Add("" + i);
				}
			}

			//Populate the minutes
			for (var i = 0; i < 60; i += 5)
			{
				if (i < 10)
				{
					Minute.Add("0" + i);
				}
				else
				{
					Minute.Add("" + i);
				}
			}

			// Date holds the columns in the order hour, minute, day, matching the indexes read in
			// UpdateDays.
			Date.Add(Hour);
			Date.Add(Minute);

			//Populate the Dates
			for (var i = 0; i < 7; i++)
			{
				var currentDateTime = DateTime.Now.AddDays(i);
				var month = UiUtils.GetMonthName(currentDateTime.Month);
				var dayOfWeek = UiUtils.GetDayName(currentDateTime.DayOfWeek);
				var strValue = dayOfWeek + " " + currentDateTime.Day + " " + month;
				if (i == 0)
				{
					// The first entry is replaced by the today label, which UpdateDays detects by
					// equality.
					strValue = Strings.BookConfirmScheduleCurrentDay;
				}

				Day.Add(strValue);
			}

			Date.Add(Day);
		}
	}
}
