/*
 * Edits a history list's filter in a modal: UpdateParam loads a status filter and date range from
 * a shared parameter object into boolean flags and two date labels. The date label commands open a
 * date picker, and its callbacks store the chosen dates. Accept writes the choices back into that
 * same parameter object and closes the modal. UpdateParam must run before any date command or
 * Accept, because it supplies both the parameter and the picker.
 */
namespace Shared.Business.PartnerComponents.GalteTix.History
{
	using System;
	using System.Collections.ObjectModel;
	using Shared.Connect.Controller.ApiHistory;
	using Shared.Core.Extender;
	using Shared.Core.MVVM;
	using Shared.Core.Widget.datepicker;


	public class HistoryFilterModalViewModel : ViewModel
	{
		///<summary>
		/// Param to handle
		///</summary>
		private Components.History.HistoryPageParam _param;

		///<summary>
		/// Check Filter Active
		///</summary>
		public bool IsActive { get; set; }

		///<summary>
		/// Check SelectAll Filter Active
		///</summary>
		private bool _isSelectAll;
		public bool IsSelectAll
		{
			set
			{
				this.SetProperty(ref this._isSelectAll, value);
			}
			get
			{
				return this._isSelectAll;
			}
		}

		///<summary>
		/// Check Progress Filter Active
		///</summary>
		private bool _isProgress;
		public bool IsProgress
		{
			get => _isProgress;

			set
			{
				SetProperty(ref _isProgress, value);
			}
		}

		///<summary>
		/// Check Cancel Filter Active
		///</summary>
		private bool _isCanceled;
		public bool IsCanceled
		{
			get => _isCanceled;

			set
			{
				SetProperty(ref _isCanceled, value);
			}
		}

		///<summary>
		/// Check Completed Filter Active
		///</summary>
		private bool _isCompleted;
		public bool IsCompleted
		{
			get => _isCompleted;

			set
			{
				SetProperty(ref _isCompleted, value);
			}
		}

		///<summary>
		/// Check Finished Filter Active
		///</summary>
		private bool _isFinished;
		public bool IsFinished
		{
			get => _isFinished;

			set
			{
				SetProperty(ref _isFinished, value);
			}
		}

		/// <summary>
		/// OrderByDistance Radio Button
		/// </summary>
		private RadioButtonViewModel<int> _orderByDistanceRadioBtn;
		public RadioButtonViewModel<int> OrderByDistanceRadioBtn
		{
			get => _orderByDistanceRadioBtn;
			set
			{
				SetProperty(ref _orderByDistanceRadioBtn, value);
			}
		}

		/// <summary>
		/// OrderByTime Radio Button
		/// </summary>
		private RadioButtonViewModel<int> _orderByTimeRadioBtn;
		public RadioButtonViewModel<int> OrderByTimeRadioBtn
		{
			get => _orderByTimeRadioBtn;
			set
			{
				SetProperty(ref _orderByTimeRadioBtn, value);
			}
		}

		/// <summary>
		/// Filter Radio Button
		/// </summary>
		private RadioButtonViewModel<int> _filterRadioBtn;
		public RadioButtonViewModel<int> FilterRadioBtn
		{
			get => _filterRadioBtn;
			set
			{
				SetProperty(ref _filterRadioBtn, value);
			}
		}

		/// <summary>
		/// From Date
		/// </summary>
		public LabelViewModel FromDate { get; set; }

		/// <summary>
		/// To Date
		/// </summary>
		public LabelViewModel ToDate { get; set; }

		/// <summary>
		/// Set only by UpdateParam, so the date commands depend on that call having run first.
		/// </summary>
		private SfDatePicker DatePicker { set; get; }

		#region Command

		public DelegateCommand AcceptCommand { set; get; }

		#endregion

		#region Content Control make user can change perfectly
		/// <summary>
		/// Starts with "select all" on and both date labels showing placeholder text with no Model,
		/// so Accept leaves the dates untouched unless a date is picked or loaded.
		/// </summary>
		public HistoryFilterModalViewModel()
		{
			// Update Default
			this.IsSelectAll = true;

			// Radio Button Init
			OrderByTimeRadioBtn = new RadioButtonViewModel<int>();

			OrderByDistanceRadioBtn = new RadioButtonViewModel<int>();

			FilterRadioBtn = new RadioButtonViewModel<int>();

			// Button Actions
			AcceptCommand = new DelegateCommand(Accept);

			FromDate = new LabelViewModel();
			FromDate.Text = "dd/MM/yyyy";
			FromDate.Command = new DelegateCommand(ChooseFromDateFilter);


			ToDate = new LabelViewModel();
			ToDate.Text = "dd/MM/yyyy";
			ToDate.Command = new DelegateCommand(ChooseToDateFilter);
		}

		private void ChooseFromDateFilter()
		{
			DatePicker.Show(FromDate.Model, FromDateSelectedCallback);
		}

		private void ChooseToDateFilter()
		{
			DatePicker.Show(ToDate.Model, ToDateSelectedCallback);
		}

		/// <summary>
		/// Stores the picked DateTime in Model, which Accept reads back, and shows it as
		/// day/month/year text. Any picked date marks the filter active.
		/// </summary>
		private void FromDateSelectedCallback(ObservableCollection<object> date)
		{
			DateTime dateTime = DatePicker.GetDateTimeSelected(date);

			FromDate.Model = dateTime;

			FromDate.Text = dateTime.ToString("dd/MM/yyyy");

			IsActive = true;
		}

		private void ToDateSelectedCallback(ObservableCollection<object> date)
		{
			DateTime dateTime = DatePicker.GetDateTimeSelected(date);

			ToDate.Model = dateTime;

			ToDate.Text = dateTime.ToString("dd/MM/yyyy");

			IsActive = true;
		}

		/// <summary>
		/// Update Param
		/// </summary>
		public void UpdateParam(Components.History.HistoryPageParam historyFilterParam, SfDatePicker datePicker)
		{
			// A null argument is replaced with a fresh parameter object so the reads below and
			// Accept have an object to work on.
			_param = historyFilterParam !=
					 null ? historyFilterParam : new Components.History.HistoryPageParam();

			this.DatePicker = datePicker;

			// Only the All state turns "select all" on; every other state turns it off here.
			this.IsSelectAll = _param.FilterState == HistoryFilterStateEnum.All;

			// Each case sets one status flag, and none of the cases clears a flag. A state not
			// listed falls to default and turns "select all" back on.
			switch (_param.FilterState)
            {
				case HistoryFilterStateEnum.Completed:
					this.IsCompleted = true;
					IsActive = true;

					break;

				case HistoryFilterStateEnum.Finished:
					this.IsFinished = true;
					break;

				case HistoryFilterStateEnum.Progress:
					this.IsProgress = true;
					break;
				case HistoryFilterStateEnum.Canceled:
					this.IsCanceled = true;
					break;

				case HistoryFilterStateEnum.All:
					break;

				default:
					this.IsSelectAll = true;
					break;

			}

			// Replaces the IsActive value set in the Completed case: the filter counts as active
			// whenever the state is not All. The date checks below can still raise it to true.
			IsActive = _param.FilterState != HistoryFilterStateEnum.All;

			// A zero value means no date is set, and the label keeps its placeholder. Any other
			// value is a count of seconds that is converted to a DateTime for display.
			if (_param.FromDate != 0)
            {
				DateTime fromDate = ((long)_param.FromDate).Second2DateTime();

				FromDate.Model = fromDate;
				FromDate.Text = fromDate.ToString("dd/MM/yyyy");

				IsActive = true;
			}

			if (_param.ToDate != 0)
			{
				DateTime toDate = ((long)_param.ToDate).Second2DateTime();

				ToDate.Model = toDate;
				ToDate.Text = toDate.ToString("dd/MM/yyyy");

				IsActive = true;
			}
		}


		/// <summary>
		/// Accept Action
		/// </summary>
		public void Accept()
		{
			// Flags are checked in a fixed priority: SelectAll, Canceled, Completed, Progress,
			// Finished. For example, if both IsCanceled and IsCompleted are true, the result is
			// Canceled. If no flag is true, FilterState keeps its previous value.
			if (this.IsSelectAll == true)
			{
				_param.FilterState = HistoryFilterStateEnum.All;
			}
			else if (IsCanceled == true)
			{
				_param.FilterState = HistoryFilterStateEnum.Canceled;
			}
			else if (IsCompleted == true)
			{
				_param.FilterState = HistoryFilterStateEnum.Completed;
			}
			else if (IsProgress == true)
			{
				_param.FilterState = HistoryFilterStateEnum.Progress;
			}
			else if (IsFinished == true)
			{
				_param.FilterState = HistoryFilterStateEnum.Finished;
			}

			// A date is written back as seconds only when one was picked or loaded; otherwise the
			// stored value is left as it was.
			if (this.FromDate.Model != null)
				_param.FromDate = ((DateTime)this.FromDate.Model).CurrentSeconds();
			if (this.ToDate.Model != null)
				_param.ToDate = ((DateTime)this.ToDate.Model).CurrentSeconds();
			// The caller sees the results through the shared parameter object once the modal has
			// been popped.
			_param.IsActive = this.IsActive;
			PageMap.Navigation.PopModalAsync();
		}

		#endregion
	}
}
