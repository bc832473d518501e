/*
 * Builds the account edit page's entire view tree in code and binds every control to a new
 * AccountEditG7ViewModel set as the page's binding context. InitializeComponent sets up the page
 * resources, then stacks three rows in a root grid: a header from CreateHeader, a pull-to-refresh,
 * scrollable form from CreateForm, and an action bar from CreateButtons. It also adds a hidden
 * date picker that is kept in DatePicker. Each factory sets its own grid row before returning, so
 * callers only add the child. Every input field shares the SfTextInputLayout style from
 * CreateInputLayout and binds to a member under Property on the view model.
 */
using Plugin.StoreReview;
using Shared.Core.Converter;
using Shared.Core.Resources;
using Shared.Core.Template;
using Shared.Core.Utililies;
using Shared.Core.Widget;
using Shared.Core.Widget.datepicker;
using Syncfusion.SfPicker.XForms;
using Syncfusion.XForms.AvatarView;
using Syncfusion.XForms.ComboBox;
using Syncfusion.XForms.TextInputLayout;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static Shared.Core.Utililies.GenericUtility;

namespace Shared.Business.PartnerComponents.RalreRio
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountEditPageG7 : LfContentPage
    {
        /// <summary>
        /// Shared by every input through CreateInputLayout; a layout shows this color when its
        /// HasError binding turns true.
        /// </summary>
        private static readonly Color InputErrorColor = Color.FromHex("#B00020");

        /// <summary>
        /// Builds the page in one pass. The same converter instance is registered in Resources as
        /// ActiveContainerConverter and passed straight to CreateForm, so the reference field uses
        /// it without a resource lookup. Assigning Resources replaces the page's dictionary rather
        /// than merging into it. The root rows are Auto, Star and Auto, so the header and buttons
        /// take their natural height and the form fills the rest. The date picker is added last,
        /// hidden, in row 0 and in dialog mode with years from 1900, and is stored in DatePicker;
        /// as the last child it draws above the others.
        /// </summary>
        private void InitializeComponent()
        {
            var activeContainerConverter = new ActiveColorConverter
            {
                Active = Color.White,
                InActive = Colors.ContainerDisableColor
            };
            var pageResources = new ResourceDictionary
            {
                { "InvertBooleanConverter", new InvertBooleanConverter() },
                { "StringNotEmptyConverter", new StringNotEmptyConverter() },
                { "ActiveContainerConverter", activeContainerConverter }
            };

            BackgroundColor = Colors.Primary;
            Title = Strings.UserEditInfo;
            Resources = pageResources;
            BindingContext = new AccountEditG7ViewModel();

            var rootGrid = new Grid
            {
                BackgroundColor = Color.White,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };

            rootGrid.Children.Add(CreateHeader());
            rootGrid.Children.Add(CreateForm(activeContainerConverter));
            rootGrid.Children.Add(CreateButtons());

            var datePicker = new SfDatePicker
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                IsVisible = false
            };
            Grid.SetRow(datePicker, 0);
            datePicker.SetValue(SfPicker.ColumnHeaderHeightProperty, 40d);
            datePicker.SetValue(SfPicker.PickerHeightProperty, 400d);
            datePicker.SetValue(SfPicker.PickerWidthProperty, 300d);
            datePicker.SetValue(BaseDatePicker.FromYearProperty, 1900);
            datePicker.SetValue(SfPicker.PickerModeProperty, PickerMode.Dialog);
            datePicker.SetValue(SfPicker.HeaderBackgroundColorProperty, Colors.Primary);
            datePicker.SetValue(SfPicker.SelectedItemTextColorProperty, Colors.Primary);
            datePicker.SetValue(SfPicker.CancelButtonTextColorProperty, Colors.Second);
            datePicker.SetValue(SfPicker.OKButtonTextColorProperty, Colors.Primary);
            DatePicker = datePicker;
            rootGrid.Children.Add(datePicker);

            Content = rootGrid;
        }

        /// <summary>
        /// Builds a primary-colored band: the avatar and its edit badge share column 0, and the
        /// phone number and referral code are stacked in column 1.
        /// </summary>
        private View CreateHeader()
        {
            var header = new Grid
            {
                BackgroundColor = Colors.Primary,
                Padding = new Thickness(8, 8, 8, 16),
                ColumnSpacing = 16,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Auto }
                }
            };
            // The root grid takes the row set here, because InitializeComponent adds children
            // without assigning rows.
            Grid.SetRow(header, 0);

            // A corner radius of 40 is half of the 80 by 80 size, so the avatar is drawn as a
            // circle.
            var avatar = new SfAvatarView
            {
                ContentType = ContentType.Custom,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.Start,
                BorderColor = Color.Transparent,
                HeightRequest = 80,
                WidthRequest = 80,
                CornerRadius = new Thickness(40)
            };
            // The path is nested under Property, like the form fields; if ImageUrl is null, the
            // avatar has no image source.
            avatar.SetBinding(SfAvatarView.ImageSourceProperty, "Property.ImageUrl");
            header.Children.Add(avatar);

            // The glyph escape renders only with the FontAwesome5Solid family set here, so the
            // family and the code point must change together.
            var cameraIcon = new JIcon
            {
                FontFamily = FontFamilyCore.FontAwesome5Solid,
                TextIcon = "\uF030",
                Color = Color.Black,
                FontSize = 16,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            // The badge sits in the avatar's column. Its left margin of 60 and top margin of -30
            // move it onto the avatar's lower edge: the avatar spans 0 to 80, the badge spans 60
            // to 92, so they overlap by 20 points. A corner radius of 16 on a 32 point box makes
            // the badge round.
            var cameraFrame = new JFrame
            {
                HeightRequest = 32,
                WidthRequest = 32,
                CornerRadius = 16,
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.Start,
                Margin = new Thickness(60, -30, 0, 10),
                BackgroundColor = Color.White,
                Content = cameraIcon
            };
            Grid.SetColumn(cameraFrame, 0);
            // Only the badge carries the tap recognizer, so tapping the avatar itself does not run
            // SelectAvatarImageCommand.
            var selectAvatarTap = new TapGestureRecognizer();
            selectAvatarTap.SetBinding(TapGestureRecognizer.CommandProperty, "SelectAvatarImageCommand");
            cameraFrame.GestureRecognizers.Add(selectAvatarTap);
            header.Children.Add(cameraFrame);

            var infoLayout = new StackLayout { Spacing = 4 };
            Grid.SetColumn(infoLayout, 1);

            // The caption is made of two spans, so the localized label and the ": " separator stay
            // separate strings.
            var phoneCaption = CreateHeaderLabel();
            phoneCaption.FormattedText = new FormattedString
            {
                Spans =
                {
                    new Span { Text = Strings.PhoneNumber },
                    new Span { Text = ": " }
                }
            };
            infoLayout.Children.Add(phoneCaption);

            var phoneValue = CreateHeaderLabel();
            // The stack spacing is only 4, so this bottom padding of 8 sets the phone pair apart
            // from the referral-code pair below it.
            phoneValue.Padding = new Thickness(0, 0, 0, 8);
            phoneValue.SetBinding(Label.TextProperty, "Property.PhoneNumber.Text");
            infoLayout.Children.Add(phoneValue);

            var refCodeCaption = CreateHeaderLabel();
            refCodeCaption.Text = Strings.YourRefCode;
            infoLayout.Children.Add(refCodeCaption);

            var refCodeValue = CreateHeaderLabel();
            // MyRefId is read from the view model's top level, not under Property like the other
            // header value.
            refCodeValue.SetBinding(Label.TextProperty, "MyRefId");
            infoLayout.Children.Add(refCodeValue);

            header.Children.Add(infoLayout);
            return header;
        }

        /// <summary>
        /// Returns a new label on every call because a view can have only one parent; the four
        /// header labels therefore cannot share one instance.
        /// </summary>
        private static Label CreateHeaderLabel()
        {
            return new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.StartAndExpand,
                FontAttributes = FontAttributes.Bold,
                FontSize = FontDimen.Medium,
                TextColor = Color.White
            };
        }

        /// <summary>
        /// Returns row 1 of the root: a status message and then the six field groups, wrapped in a
        /// ScrollView inside a RefreshView.
        /// </summary>
        private View CreateForm(IValueConverter activeContainerConverter)
        {
            var refreshView = new RefreshView { RefreshColor = Colors.Primary };
            Grid.SetRow(refreshView, 1);
            // Pulling down runs RefreshCommand. IsRefreshing is bound, so the view model must set
            // it back to false to stop the spinner.
            refreshView.SetBinding(RefreshView.CommandProperty, "RefreshCommand");
            refreshView.SetBinding(RefreshView.IsRefreshingProperty, "IsRefreshing");

            // Spacing 0 works with each input's -10 bottom margin to pull the fields closer
            // together.
            var formLayout = new StackLayout
            {
                Spacing = 0,
                Margin = new Thickness(8, 0),
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            var messageLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                FontAttributes = FontAttributes.Bold,
                FontSize = FontDimen.Medium,
                TextColor = Color.Red,
                LineHeight = 1.2
            };
            // Shows the view model's update result or error in red above the fields; when the text
            // is null or empty, the label shows nothing.
            messageLabel.SetBinding(Label.TextProperty, "UpdateUserInfoMessage");
            formLayout.Children.Add(messageLabel);

            // The fields appear in the order they are added here, from top to bottom.
            formLayout.Children.Add(CreateNameInput());
            formLayout.Children.Add(CreateGenderInput());
            formLayout.Children.Add(CreateDateOfBirthInput());
            formLayout.Children.Add(CreateEmailInput());
            formLayout.Children.Add(CreateAddressInput());
            formLayout.Children.Add(CreateReferenceSection(activeContainerConverter));

            // The ScrollView sits inside the RefreshView, so the pull gesture applies to the
            // scrolled content.
            refreshView.Content = new ScrollView { Content = formLayout };
            return refreshView;
        }

        /// <summary>
        /// Returns a new, identically styled filled container on each call, with the leading icon
        /// placed inside it. The negative bottom margin tightens the gap to the next field.
        /// </summary>
        private static SfTextInputLayout CreateInputLayout()
        {
            return new SfTextInputLayout
            {
                Margin = new Thickness(0, 0, 0, -10),
                InputViewPadding = new Thickness(0, 10, 0, 10),
                LeadingViewPosition = ViewPosition.Inside,
                ContainerType = ContainerType.Filled,
                OutlineCornerRadius = 8,
                FocusedColor = Colors.Primary,
                UnfocusedColor = Color.Silver,
                ErrorColor = InputErrorColor
            };
        }

        /// <summary>
        /// Leading icons share one size and primary color; the caller supplies the font family and
        /// glyph, which must match.
        /// </summary>
        private static JIcon CreateLeadingIcon(string fontFamily, string glyph)
        {
            return new JIcon
            {
                FontFamily = fontFamily,
                TextIcon = glyph,
                Color = Colors.Primary,
                FontSize = 20,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
        }

        /// <summary>
        /// Unlike the other fields, this input binds no visibility, so it is shown whatever the
        /// view model holds.
        /// </summary>
        private View CreateNameInput()
        {
            var layout = CreateInputLayout();
            layout.SetBinding(SfTextInputLayout.HintProperty, "Property.Name.Placeholder");
            // The error state comes from the view model; the layout does not check the text
            // itself.
            layout.SetBinding(SfTextInputLayout.HasErrorProperty, "Property.Name.IsError");
            layout.LeadingView = CreateLeadingIcon(FontFamilyCore.FontAwesome5ProLight, "\uF007");

            var entry = new Entry();
            entry.SetBinding(Entry.TextProperty, "Property.Name.Text");
            layout.InputView = entry;
            return layout;
        }

        /// <summary>
        /// The gender picker: a combo box whose items, selection and visibility come from
        /// Property.NameTypeComboBox.
        /// </summary>
        private View CreateGenderInput()
        {
            var layout = CreateInputLayout();
            layout.SetBinding(VisualElement.IsVisibleProperty, "Property.NameTypeComboBox.IsVisible");
            // The hint is a fixed localized string here, not bound like the other fields'
            // placeholders.
            layout.Hint = Strings.Gender;

            // Both templates are built once. They are registered in the layout's resources and
            // also handed directly to the item template selector, so the same instances serve
            // both.
            var defaultTemplate = new DataTemplate(LoadDefaultTemplate);
            var specificTemplate = new DataTemplate(LoadSpecificTemplate);
            layout.Resources = new ResourceDictionary
            {
                { "Default", defaultTemplate },
                { "Specific", specificTemplate }
            };

            layout.LeadingView = CreateLeadingIcon(FontFamilyCore.FontAwesome5ProLight, "\uF228");

            // A tap anywhere on the layout runs the combo box's Command from the view model, in
            // addition to the combo box's own handling.
            var openTap = new TapGestureRecognizer();
            openTap.SetBinding(TapGestureRecognizer.CommandProperty, "Property.NameTypeComboBox.Command");
            layout.GestureRecognizers.Add(openTap);

            // Items show their Name property, so every entry in DataSource must expose Name.
            // Borders and the clear button are removed so the outer layout supplies the visual
            // frame.
            var comboBox = new SfComboBox
            {
                HeightRequest = 40,
                Margin = new Thickness(0),
                ItemPadding = new Thickness(0),
                DisplayMemberPath = "Name",
                TextSize = FontDimen.MediumPlus,
                ShowClearButton = false,
                BorderColor = Color.Transparent,
                ShowBorder = false,
                VerticalOptions = LayoutOptions.Center,
                MultiSelectMode = MultiSelectMode.Delimiter,
                ItemTemplate = new DataTemplateSelectorViewModel
                {
                    DefaultTemplate = defaultTemplate,
                    SpecificDataTemplate = specificTemplate
                }
            };
            comboBox.SetBinding(SfComboBox.DataSourceProperty, "Property.NameTypeComboBox.DataSource");
            // TwoWay pushes the user's choice back into SelectedItem; the other bindings on this
            // page rely on their properties' default modes.
            comboBox.SetBinding(SfComboBox.SelectedItemProperty, "Property.NameTypeComboBox.SelectedItem", BindingMode.TwoWay);
            layout.InputView = comboBox;
            return layout;
        }

        /// <summary>
        /// The date of birth is shown as text but picked through the view model's Command, not
        /// typed.
        /// </summary>
        private View CreateDateOfBirthInput()
        {
            var layout = CreateInputLayout();
            layout.SetBinding(VisualElement.IsVisibleProperty, "Property.DateOfBirth.IsVisible");
            layout.SetBinding(SfTextInputLayout.HintProperty, "Property.DateOfBirth.Placeholder");
            layout.SetBinding(SfTextInputLayout.HasErrorProperty, "Property.DateOfBirth.IsError");
            layout.LeadingView = CreateLeadingIcon(FontFamilyCore.FontAwesome5ProLight, "\uF073");

            // The tap lands here because the entry below is read-only and input-transparent; taps
            // pass through it to this recognizer, and no keyboard opens.
            var openTap = new TapGestureRecognizer();
            openTap.SetBinding(TapGestureRecognizer.CommandProperty, "Property.DateOfBirth.Command");
            layout.GestureRecognizers.Add(openTap);

            // The placeholder is bound on the entry as well as on the layout's hint, so both show
            // the same Property.DateOfBirth.Placeholder text.
            var entry = new JEntry
            {
                IsReadOnly = true,
                InputTransparent = true,
                PlaceholderColor = Shared.Business.Resources.Colors.TextColorGray
            };
            entry.SetBinding(Entry.TextProperty, "Property.DateOfBirth.Text");
            entry.SetBinding(Entry.PlaceholderProperty, "Property.DateOfBirth.Placeholder");
            layout.InputView = entry;
            return layout;
        }

        /// <summary>
        /// Same pattern as the address field; only the email keyboard differs, and it affects only
        /// the on-screen keyboard, not validation.
        /// </summary>
        private View CreateEmailInput()
        {
            var layout = CreateInputLayout();
            layout.SetBinding(VisualElement.IsVisibleProperty, "Property.Email.IsVisible");
            layout.SetBinding(SfTextInputLayout.HintProperty, "Property.Email.Placeholder");
            layout.SetBinding(SfTextInputLayout.HasErrorProperty, "Property.Email.IsError");
            layout.LeadingView = CreateLeadingIcon(FontFamilyCore.FontAwesome5ProLight, "\uF0E0");

            var entry = new Entry { Keyboard = Keyboard.Email };
            entry.SetBinding(Entry.TextProperty, "Property.Email.Text");
            layout.InputView = entry;
            return layout;
        }

        /// <summary>
        /// A free-text address field; visibility, hint, error state and text all come from
        /// Property.Address.
        /// </summary>
        private View CreateAddressInput()
        {
            var layout = CreateInputLayout();
            layout.SetBinding(VisualElement.IsVisibleProperty, "Property.Address.IsVisible");
            layout.SetBinding(SfTextInputLayout.HintProperty, "Property.Address.Placeholder");
            layout.SetBinding(SfTextInputLayout.HasErrorProperty, "Property.Address.IsError");
            layout.LeadingView = CreateLeadingIcon(FontFamilyCore.FontAwesome5ProLight, "\uF015");

            var entry = new Entry();
            entry.SetBinding(Entry.TextProperty, "Property.Address.Text");
            layout.InputView = entry;
            return layout;
        }

        /// <summary>
        /// Row 0 overlays three things: the referrer-code input, a locked badge and the status
        /// strip, with the last two aligned to the end. Row 1 holds the support link.
        /// </summary>
        private View CreateReferenceSection(IValueConverter activeContainerConverter)
        {
            var section = new Grid
            {
                RowSpacing = 0,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };

            var referenceLayout = CreateInputLayout();
            // The container color follows IsEnable through the shared converter; the entry's
            // IsEnabled below binds to the same path, so the look and the editability stay in
            // step.
            referenceLayout.SetBinding(SfTextInputLayout.ContainerBackgroundColorProperty,
                new Binding("Property.PresenterReference.IsEnable", converter: activeContainerConverter));
            referenceLayout.TrailingViewPosition = ViewPosition.Inside;
            referenceLayout.ShowTrailingView = true;
            referenceLayout.SetBinding(VisualElement.IsVisibleProperty, "Property.PresenterReference.IsVisible");
            referenceLayout.Hint = Strings.UserRefcodeDefaultOfOther;
            referenceLayout.LeadingView = CreateLeadingIcon(FontFamilyCore.FontAwesome6ProLight, "\uF6FA");

            var referenceEntry = new Entry { HorizontalOptions = LayoutOptions.Fill };
            referenceEntry.SetBinding(VisualElement.IsEnabledProperty, "Property.PresenterReference.IsEnable");
            referenceEntry.SetBinding(Entry.TextProperty, "Property.PresenterReference.Text");
            referenceLayout.InputView = referenceEntry;
            section.Children.Add(referenceLayout);

            // A fixed localized label; it is shown or hidden as a whole through its frame.
            var lockedLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = FontDimen.SmallPlus,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center,
                Text = Strings.LockedStatus,
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            // The badge is aligned to the end of row 0, so it sits over the right side of the
            // reference input rather than below it.
            var lockedFrame = new JFrame
            {
                BackgroundColor = Color.Brown,
                CornerRadius = 8,
                Padding = new Thickness(8, 4),
                HeightRequest = 20,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.End,
                Margin = new Thickness(0, 0, 4, 0),
                Content = lockedLabel
            };
            Grid.SetRow(lockedFrame, 0);
            // The badge and the support link below both bind to IsVisibleLockButton, so they
            // appear and disappear together.
            lockedFrame.SetBinding(VisualElement.IsVisibleProperty, "ReferenceCode.IsVisibleLockButton");
            section.Children.Add(lockedFrame);

            // The status strip also goes into row 0; its visibility comes from
            // IsVisibleOtherStatus, a separate flag from the badge's.
            section.Children.Add(CreateReferenceStatus());

            // Row 1 holds a right-aligned link; tapping it runs ReferenceCode.Command, the same
            // command as the status strip.
            var supportLayout = new StackLayout { HorizontalOptions = LayoutOptions.End };
            Grid.SetRow(supportLayout, 1);
            supportLayout.SetBinding(VisualElement.IsVisibleProperty, "ReferenceCode.IsVisibleLockButton");
            var supportTap = new TapGestureRecognizer();
            supportTap.SetBinding(TapGestureRecognizer.CommandProperty, "ReferenceCode.Command");
            supportLayout.GestureRecognizers.Add(supportTap);

            // The font comes from the application's resources, so a "BoldFont" string entry must
            // exist there when this runs, or the lookup or the cast fails.
            var supportLabel = new Label
            {
                FontAttributes = FontAttributes.Italic,
                FontSize = FontDimen.SmallPlus,
                TextDecorations = TextDecorations.Underline,
                HorizontalTextAlignment = TextAlignment.End,
                FontFamily = (string)Application.Current.Resources["BoldFont"],
                Text = Strings.ContactSupport,
                TextColor = Colors.Primary,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            supportLayout.Children.Add(supportLabel);
            section.Children.Add(supportLayout);

            return section;
        }

        /// <summary>
        /// Three auto-width columns hold a colored dot, the status text and an optional icon, all
        /// driven by the view model's ReferenceCode object.
        /// </summary>
        private View CreateReferenceStatus()
        {
            var statusGrid = new Grid
            {
                Padding = new Thickness(0, 0, 8, 0),
                HorizontalOptions = LayoutOptions.End,
                RowSpacing = 3,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Auto }
                }
            };
            Grid.SetRow(statusGrid, 0);
            // Visibility is bound to a top-level view model property, not to a property under
            // ReferenceCode.
            statusGrid.SetBinding(VisualElement.IsVisibleProperty, "IsVisibleOtherStatus");
            var statusTap = new TapGestureRecognizer();
            statusTap.SetBinding(TapGestureRecognizer.CommandProperty, "ReferenceCode.Command");
            statusGrid.GestureRecognizers.Add(statusTap);

            // A corner radius of 6 on a 12 by 12 frame makes the dot round.
            var statusDot = new JFrame
            {
                CornerRadius = 6,
                HeightRequest = 12,
                WidthRequest = 12,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(statusDot, 0);
            Grid.SetColumn(statusDot, 0);
            // The dot's fill and the label's text color use the same ReferenceCode.TextColor, so
            // they always match.
            statusDot.SetBinding(VisualElement.BackgroundColorProperty, "ReferenceCode.TextColor");
            statusGrid.Children.Add(statusDot);

            var statusLabel = new Label
            {
                FontAttributes = FontAttributes.Italic,
                FontSize = FontDimen.SmallPlus,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(statusLabel, 0);
            Grid.SetColumn(statusLabel, 1);
            statusLabel.SetBinding(Label.TextProperty, "ReferenceCode.Text");
            statusLabel.SetBinding(Label.TextColorProperty, "ReferenceCode.TextColor");
            statusGrid.Children.Add(statusLabel);

            // No glyph is set here; the icon text is bound to ReferenceCode.IconButton, so the
            // glyphs it supplies must exist in FontAwesome6Solid.
            var statusIcon = new JIcon
            {
                FontFamily = FontFamilyCore.FontAwesome6Solid,
                Color = Colors.Primary,
                FontSize = 20,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(statusIcon, 0);
            Grid.SetColumn(statusIcon, 2);
            statusIcon.SetBinding(VisualElement.IsVisibleProperty, "ReferenceCode.IsVisibleButton");
            statusIcon.SetBinding(Label.TextProperty, "ReferenceCode.IconButton");
            statusGrid.Children.Add(statusIcon);

            return statusGrid;
        }

        /// <summary>
        /// Returns row 2 of the root: two equal star columns holding the dismiss and update
        /// buttons.
        /// </summary>
        private View CreateButtons()
        {
            var buttonGrid = new Grid
            {
                Padding = new Thickness(8),
                HeightRequest = 40,
                ColumnSpacing = 5,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };
            Grid.SetRow(buttonGrid, 2);

            var dismissButton = CreateActionButton();
            Grid.SetColumn(dismissButton, 0);
            // The dismiss button's icon, text and command come from DismissViewModel, but its
            // colors are fixed to brown here.
            dismissButton.SetBinding(IconTextButton.IconTextProperty, "DismissViewModel.IconText");
            dismissButton.SetValue(IconTextButton.IconColorProperty, Color.Brown);
            dismissButton.SetBinding(IconTextButton.TextProperty, "DismissViewModel.Text");
            dismissButton.SetValue(IconTextButton.TextColorProperty, Color.Brown);
            dismissButton.SetBinding(IconTextButton.CommandProperty, "DismissViewModel.Command");
            dismissButton.SetValue(JFrame.BorderColorProperty, Color.Brown);
            buttonGrid.Children.Add(dismissButton);

            var updateButton = CreateActionButton();
            Grid.SetColumn(updateButton, 1);
            // Unlike the dismiss button, the update button's icon and text are fixed here; only
            // its command, DoEditInfoCommand, comes from the view model.
            updateButton.SetValue(IconTextButton.IconTextProperty, "\uF0C7");
            updateButton.SetValue(IconTextButton.IconColorProperty, Colors.Primary);
            updateButton.SetValue(IconTextButton.TextProperty, Strings.BtnUpdate);
            updateButton.SetValue(IconTextButton.TextColorProperty, Colors.Primary);
            updateButton.SetBinding(IconTextButton.CommandProperty, "DoEditInfoCommand");
            updateButton.SetValue(JFrame.BorderColorProperty, Colors.Primary);
            buttonGrid.Children.Add(updateButton);

            return buttonGrid;
        }

        /// <summary>
        /// Holds the styling shared by both action buttons; callers then set the content, colors
        /// and command.
        /// </summary>
        private static IconTextButton CreateActionButton()
        {
            var button = new IconTextButton
            {
                CornerRadius = 5,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.White
            };
            button.SetValue(IconTextButton.OrientationProperty, StackOrientation.Horizontal);
            button.SetValue(IconTextButton.TextAttributesProperty, FontAttributes.Bold);
            // The border width is set through JFrame's bindable property and passed as a float.
            button.SetValue(JFrame.BorderWidthProperty, 1f);
            return button;
        }
    }
}
