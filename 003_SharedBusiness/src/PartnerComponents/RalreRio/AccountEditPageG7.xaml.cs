/*
 * Builds the account edit page in code: a colored header, a pull-to-refresh form bound to a new
 * AccountEditG7ViewModel, two bottom buttons, and a hidden dialog date picker exposed through
 * DatePicker.
 */
using Shared.Business.Component.Profile.AccountSetting;
using Shared.Core.Converter;
using Shared.Core.Resources;
using Shared.Core.Template;
using Shared.Core.Widget;
using Shared.Core.Widget.datepicker;
using Syncfusion.SfPicker.XForms;
using Syncfusion.XForms.AvatarView;
using Syncfusion.XForms.Border;
using Syncfusion.XForms.ComboBox;
using Syncfusion.XForms.TextInputLayout;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.RalreRio
{
    [XamlCompilationAttribute(XamlCompilationOptions.Compile)]
    public partial class AccountEditPageG7 : LfContentPage
    {
        /// <summary>
        /// Root grid rows are header, form and buttons; the date picker also sits in row 0 and
        /// starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            var errorColor = Color.FromHex("#B00020");
            var invertBooleanConverter = new InvertBooleanConverter();

            var pageResources = new ResourceDictionary();
            Resources = pageResources;
            pageResources.Add("InvertBooleanConverter", invertBooleanConverter);

            var genderResources = new ResourceDictionary();
            var defaultTemplate = new DataTemplate(new DefaultComboboxTemplateLoader().LoadDataTemplate);
            genderResources.Add("Default", defaultTemplate);
            var specificTemplate = new DataTemplate(new SpecificComboboxTemplateLoader().LoadDataTemplate);
            genderResources.Add("Specific", specificTemplate);

            BackgroundColor = Colors.Primary;
            Title = Strings.UserEditInfo;
            BindingContext = new AccountEditG7ViewModel();

            var rootGrid = new Grid { BackgroundColor = Color.White };
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            // Header with avatar, phone number and own referral code
            var headerGrid = new Grid
            {
                BackgroundColor = Colors.Primary,
                Padding = new Thickness(8, 8, 8, 16),
                ColumnSpacing = 16
            };
            Grid.SetRow(headerGrid, 0);
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var avatar = new SfAvatarView();
            avatar.SetValue(SfAvatarView.ContentTypeProperty, ContentType.Custom);
            avatar.SetBinding(SfAvatarView.ImageSourceProperty, new Binding("Property.ImageUrl"));
            avatar.VerticalOptions = LayoutOptions.CenterAndExpand;
            avatar.SetValue(SfBorder.BorderColorProperty, Color.Transparent);
            avatar.HorizontalOptions = LayoutOptions.Start;
            avatar.SetValue(SfAvatarView.HeightRequestProperty, 80d);
            avatar.SetValue(SfAvatarView.CornerRadiusProperty, new Thickness(40));
            avatar.SetValue(SfAvatarView.WidthRequestProperty, 80d);
            headerGrid.Children.Add(avatar);

            var cameraFrame = new JFrame
            {
                HeightRequest = 32,
                WidthRequest = 32,
                CornerRadius = 16f,
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.Start,
                Margin = new Thickness(60, -30, 0, 10),
                BackgroundColor = Color.White
            };
            Grid.SetColumn(cameraFrame, 0);
            var cameraTap = new TapGestureRecognizer();
            cameraTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("SelectAvatarImageCommand"));
            cameraFrame.GestureRecognizers.Add(cameraTap);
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
            cameraFrame.Content = cameraIcon;
            headerGrid.Children.Add(cameraFrame);

            var infoStack = new StackLayout { Spacing = 4 };
            Grid.SetColumn(infoStack, 1);

            var phoneTitleText = new FormattedString();
            phoneTitleText.Spans.Add(new Span { Text = Strings.PhoneNumber });
            phoneTitleText.Spans.Add(new Span { Text = ": " });
            var phoneTitleLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.StartAndExpand,
                FontAttributes = FontAttributes.Bold,
                FontSize = FontDimen.Medium,
                TextColor = Color.White,
                FormattedText = phoneTitleText
            };
            infoStack.Children.Add(phoneTitleLabel);

            var phoneLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.StartAndExpand,
                FontAttributes = FontAttributes.Bold,
                Padding = new Thickness(0, 0, 0, 8),
                FontSize = FontDimen.Medium,
                TextColor = Color.White
            };
            phoneLabel.SetBinding(Label.TextProperty, new Binding("Property.PhoneNumber.Text"));
            infoStack.Children.Add(phoneLabel);

            var refCodeTitleLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.StartAndExpand,
                FontAttributes = FontAttributes.Bold,
                FontSize = FontDimen.Medium,
                TextColor = Color.White,
                Text = Strings.YourRefCode
            };
            infoStack.Children.Add(refCodeTitleLabel);

            var refCodeLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.StartAndExpand,
                FontAttributes = FontAttributes.Bold,
                FontSize = FontDimen.Medium,
                TextColor = Color.White
            };
            refCodeLabel.SetBinding(Label.TextProperty, new Binding("MyRefId"));
            infoStack.Children.Add(refCodeLabel);

            headerGrid.Children.Add(infoStack);
            rootGrid.Children.Add(headerGrid);

            // Editable form
            var refreshView = new RefreshView { RefreshColor = Colors.Primary };
            Grid.SetRow(refreshView, 1);
            refreshView.SetBinding(RefreshView.CommandProperty, new Binding("RefreshCommand"));
            refreshView.SetBinding(RefreshView.IsRefreshingProperty, new Binding("IsRefreshing"));

            var scrollView = new ScrollView();
            var formStack = new StackLayout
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
            messageLabel.SetBinding(Label.TextProperty, new Binding("UpdateUserInfoMessage"));
            formStack.Children.Add(messageLabel);

            // Name
            var nameLayout = new SfTextInputLayout
            {
                Margin = new Thickness(0, 0, 0, -10),
                InputViewPadding = new Thickness(0, 10, 0, 10),
                LeadingViewPosition = ViewPosition.Inside
            };
            nameLayout.SetBinding(SfTextInputLayout.HintProperty, new Binding("Property.Name.Placeholder"));
            nameLayout.ContainerType = ContainerType.Filled;
            nameLayout.OutlineCornerRadius = 8;
            nameLayout.FocusedColor = Colors.Primary;
            nameLayout.UnfocusedColor = Color.Silver;
            nameLayout.ErrorColor = errorColor;
            nameLayout.SetBinding(SfTextInputLayout.HasErrorProperty, new Binding("Property.Name.IsError"));
            nameLayout.LeadingView = new JIcon
            {
                FontFamily = FontFamilyCore.FontAwesome5ProLight,
                TextIcon = "\uF007",
                Color = Colors.Primary,
                FontSize = 20,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            var nameEntry = new Entry();
            nameEntry.SetBinding(Entry.TextProperty, new Binding("Property.Name.Text"));
            nameLayout.InputView = nameEntry;
            formStack.Children.Add(nameLayout);

            // Gender
            var genderLayout = new SfTextInputLayout
            {
                Margin = new Thickness(0, 0, 0, -10),
                InputViewPadding = new Thickness(0, 10, 0, 10),
                LeadingViewPosition = ViewPosition.Inside
            };
            genderLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("Property.NameTypeComboBox.IsVisible"));
            genderLayout.Hint = Strings.Gender;
            genderLayout.ContainerType = ContainerType.Filled;
            genderLayout.OutlineCornerRadius = 8;
            genderLayout.FocusedColor = Colors.Primary;
            genderLayout.UnfocusedColor = Color.Silver;
            genderLayout.ErrorColor = errorColor;
            genderLayout.Resources = genderResources;
            var genderIcon = new JIcon
            {
                FontFamily = FontFamilyCore.FontAwesome5ProLight,
                TextIcon = "\uF228",
                Color = Colors.Primary,
                FontSize = 20,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetColumn(genderIcon, 0);
            genderLayout.LeadingView = genderIcon;
            var genderTap = new TapGestureRecognizer();
            genderTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("Property.NameTypeComboBox.Command"));
            genderLayout.GestureRecognizers.Add(genderTap);
            var genderComboBox = new SfComboBox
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
                MultiSelectMode = MultiSelectMode.None
            };
            genderComboBox.SetBinding(SfComboBox.DataSourceProperty, new Binding("Property.NameTypeComboBox.DataSource"));
            genderComboBox.SetBinding(SfComboBox.SelectedItemProperty, new Binding("Property.NameTypeComboBox.SelectedItem", BindingMode.TwoWay));
            genderComboBox.ItemTemplate = new DataTemplateSelectorViewModel
            {
                DefaultTemplate = defaultTemplate,
                SpecificDataTemplate = specificTemplate
            };
            genderLayout.InputView = genderComboBox;
            formStack.Children.Add(genderLayout);

            // Date of birth
            var birthDateLayout = new SfTextInputLayout
            {
                Margin = new Thickness(0, 0, 0, -10),
                InputViewPadding = new Thickness(0, 10, 0, 10),
                LeadingViewPosition = ViewPosition.Inside
            };
            birthDateLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("Property.DateOfBirth.IsVisible"));
            birthDateLayout.SetBinding(SfTextInputLayout.HintProperty, new Binding("Property.DateOfBirth.Placeholder"));
            birthDateLayout.ContainerType = ContainerType.Filled;
            birthDateLayout.SetBinding(SfTextInputLayout.HasErrorProperty, new Binding("Property.DateOfBirth.IsError"));
            birthDateLayout.OutlineCornerRadius = 8;
            birthDateLayout.FocusedColor = Colors.Primary;
            birthDateLayout.UnfocusedColor = Color.Silver;
            birthDateLayout.ErrorColor = errorColor;
            var birthDateIcon = new JIcon
            {
                FontFamily = FontFamilyCore.FontAwesome5ProLight,
                TextIcon = "\uF073",
                Color = Colors.Primary,
                FontSize = 20,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetColumn(birthDateIcon, 0);
            birthDateLayout.LeadingView = birthDateIcon;
            var birthDateTap = new TapGestureRecognizer();
            birthDateTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("Property.DateOfBirth.Command"));
            birthDateLayout.GestureRecognizers.Add(birthDateTap);
            var birthDateEntry = new JEntry();
            birthDateEntry.SetBinding(Entry.TextProperty, new Binding("Property.DateOfBirth.Text"));
            birthDateEntry.SetBinding(Entry.PlaceholderProperty, new Binding("Property.DateOfBirth.Placeholder"));
            birthDateEntry.IsReadOnly = true;
            birthDateEntry.InputTransparent = true;
            birthDateEntry.PlaceholderColor = global::Shared.Business.Resources.Colors.TextColorGray;
            birthDateLayout.InputView = birthDateEntry;
            formStack.Children.Add(birthDateLayout);

            // E-mail
            var emailLayout = new SfTextInputLayout
            {
                Margin = new Thickness(0, 0, 0, -10),
                InputViewPadding = new Thickness(0, 10, 0, 10),
                LeadingViewPosition = ViewPosition.Inside
            };
            emailLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("Property.Email.IsVisible"));
            emailLayout.SetBinding(SfTextInputLayout.HintProperty, new Binding("Property.Email.Placeholder"));
            emailLayout.ContainerType = ContainerType.Filled;
            emailLayout.OutlineCornerRadius = 8;
            emailLayout.FocusedColor = Colors.Primary;
            emailLayout.UnfocusedColor = Color.Silver;
            emailLayout.ErrorColor = errorColor;
            emailLayout.SetBinding(SfTextInputLayout.HasErrorProperty, new Binding("Property.Email.IsError"));
            var emailIcon = new JIcon
            {
                FontFamily = FontFamilyCore.FontAwesome5ProLight,
                TextIcon = "\uF0E0",
                Color = Colors.Primary,
                FontSize = 20,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetColumn(emailIcon, 0);
            emailLayout.LeadingView = emailIcon;
            var emailEntry = new Entry { Keyboard = Keyboard.Email };
            emailEntry.SetBinding(Entry.TextProperty, new Binding("Property.Email.Text"));
            emailLayout.InputView = emailEntry;
            formStack.Children.Add(emailLayout);

            // Address
            var addressLayout = new SfTextInputLayout
            {
                Margin = new Thickness(0, 0, 0, -10),
                InputViewPadding = new Thickness(0, 10, 0, 10),
                LeadingViewPosition = ViewPosition.Inside
            };
            addressLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("Property.Address.IsVisible"));
            addressLayout.SetBinding(SfTextInputLayout.HintProperty, new Binding("Property.Address.Placeholder"));
            addressLayout.ContainerType = ContainerType.Filled;
            addressLayout.OutlineCornerRadius = 8;
            addressLayout.FocusedColor = Colors.Primary;
            addressLayout.UnfocusedColor = Color.Silver;
            addressLayout.ErrorColor = errorColor;
            addressLayout.SetBinding(SfTextInputLayout.HasErrorProperty, new Binding("Property.Address.IsError"));
            addressLayout.LeadingView = new JIcon
            {
                FontFamily = FontFamilyCore.FontAwesome5ProLight,
                TextIcon = "\uF015",
                Color = Colors.Primary,
                FontSize = 20,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            var addressEntry = new Entry();
            addressEntry.SetBinding(Entry.TextProperty, new Binding("Property.Address.Text"));
            addressLayout.InputView = addressEntry;
            formStack.Children.Add(addressLayout);

            // Referrer code
            var referenceGrid = new Grid { RowSpacing = 0 };
            referenceGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            referenceGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var presenterLayout = new SfTextInputLayout
            {
                Margin = new Thickness(0, 0, 0, -10),
                InputViewPadding = new Thickness(0, 10, 0, 10),
                LeadingViewPosition = ViewPosition.Inside,
                TrailingViewPosition = ViewPosition.Inside,
                ShowTrailingView = true
            };
            presenterLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("Property.PresenterReference.IsVisible"));
            presenterLayout.Hint = Strings.UserRefcodeDefaultOfOther;
            presenterLayout.ContainerType = ContainerType.Filled;
            presenterLayout.OutlineCornerRadius = 8;
            presenterLayout.FocusedColor = Colors.Primary;
            presenterLayout.UnfocusedColor = Color.Silver;
            presenterLayout.ErrorColor = errorColor;
            presenterLayout.LeadingView = new JIcon
            {
                FontFamily = FontFamilyCore.FontAwesome6ProLight,
                TextIcon = "\uF6FA",
                Color = Colors.Primary,
                FontSize = 20,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            var presenterEntry = new Entry { HorizontalOptions = LayoutOptions.Fill };
            presenterEntry.SetBinding(VisualElement.IsEnabledProperty, new Binding("Property.PresenterReference.IsEnable"));
            presenterEntry.SetBinding(Entry.TextProperty, new Binding("Property.PresenterReference.Text"));
            presenterLayout.InputView = presenterEntry;
            referenceGrid.Children.Add(presenterLayout);

            var lockedFrame = new JFrame
            {
                BackgroundColor = Color.Brown,
                CornerRadius = 8f,
                Padding = new Thickness(8, 4),
                HeightRequest = 20,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.End,
                Margin = new Thickness(0, 0, 4, 0)
            };
            Grid.SetRow(lockedFrame, 0);
            lockedFrame.SetBinding(VisualElement.IsVisibleProperty, new Binding("ReferenceCode.IsVisibleLockButton"));
            lockedFrame.Content = new Label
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
            referenceGrid.Children.Add(lockedFrame);

            var statusGrid = new Grid
            {
                Padding = new Thickness(0, 0, 8, 0),
                HorizontalOptions = LayoutOptions.End,
                RowSpacing = 3,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(statusGrid, 0);
            statusGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("ReferenceCode.IsVisibleLockButton", converter: invertBooleanConverter));
            statusGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            statusGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            statusGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            var statusTap = new TapGestureRecognizer();
            statusTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ReferenceCode.Command"));
            statusGrid.GestureRecognizers.Add(statusTap);

            var statusDot = new JFrame
            {
                CornerRadius = 6f,
                HeightRequest = 12,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 12
            };
            Grid.SetRow(statusDot, 0);
            Grid.SetColumn(statusDot, 0);
            statusDot.SetBinding(VisualElement.BackgroundColorProperty, new Binding("ReferenceCode.TextColor"));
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
            statusLabel.SetBinding(Label.TextProperty, new Binding("ReferenceCode.Text"));
            statusLabel.SetBinding(Label.TextColorProperty, new Binding("ReferenceCode.TextColor"));
            statusGrid.Children.Add(statusLabel);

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
            statusIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding("ReferenceCode.IsVisibleButton"));
            statusIcon.SetBinding(Label.TextProperty, new Binding("ReferenceCode.IconButton"));
            statusGrid.Children.Add(statusIcon);
            referenceGrid.Children.Add(statusGrid);

            var supportStack = new StackLayout { HorizontalOptions = LayoutOptions.End };
            Grid.SetRow(supportStack, 1);
            supportStack.SetBinding(VisualElement.IsVisibleProperty, new Binding("ReferenceCode.IsVisibleLockButton"));
            var supportTap = new TapGestureRecognizer();
            supportTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ReferenceCode.Command"));
            supportStack.GestureRecognizers.Add(supportTap);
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
            supportStack.Children.Add(supportLabel);
            referenceGrid.Children.Add(supportStack);

            formStack.Children.Add(referenceGrid);
            scrollView.Content = formStack;
            refreshView.Content = scrollView;
            rootGrid.Children.Add(refreshView);

            // Bottom buttons
            var buttonGrid = new Grid
            {
                Padding = new Thickness(8),
                HeightRequest = 40,
                ColumnSpacing = 5
            };
            Grid.SetRow(buttonGrid, 2);
            buttonGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            buttonGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var dismissButton = new IconTextButton
            {
                CornerRadius = 5f,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.White
            };
            Grid.SetColumn(dismissButton, 0);
            dismissButton.SetValue(IconTextButton.OrientationProperty, StackOrientation.Horizontal);
            dismissButton.SetBinding(IconTextButton.IconTextProperty, new Binding("DismissViewModel.IconText"));
            dismissButton.SetValue(IconTextButton.IconColorProperty, Color.Brown);
            dismissButton.SetBinding(IconTextButton.TextProperty, new Binding("DismissViewModel.Text"));
            dismissButton.SetValue(IconTextButton.TextColorProperty, Color.Brown);
            dismissButton.SetBinding(IconTextButton.CommandProperty, new Binding("DismissViewModel.Command"));
            dismissButton.SetValue(IconTextButton.TextAttributesProperty, FontAttributes.Bold);
            dismissButton.SetValue(JFrame.BorderColorProperty, Color.Brown);
            dismissButton.SetValue(JFrame.BorderWidthProperty, 1f);
            buttonGrid.Children.Add(dismissButton);

            var updateButton = new IconTextButton
            {
                CornerRadius = 5f,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.White
            };
            Grid.SetColumn(updateButton, 1);
            updateButton.SetValue(IconTextButton.OrientationProperty, StackOrientation.Horizontal);
            updateButton.SetValue(IconTextButton.IconTextProperty, "\uF0C7");
            updateButton.SetValue(IconTextButton.IconColorProperty, Colors.Primary);
            updateButton.SetValue(IconTextButton.TextProperty, Strings.BtnUpdate);
            updateButton.SetValue(IconTextButton.TextColorProperty, Colors.Primary);
            updateButton.SetBinding(IconTextButton.CommandProperty, new Binding("DoEditInfoCommand"));
            updateButton.SetValue(IconTextButton.TextAttributesProperty, FontAttributes.Bold);
            updateButton.SetValue(JFrame.BorderColorProperty, Colors.Primary);
            updateButton.SetValue(JFrame.BorderWidthProperty, 1f);
            buttonGrid.Children.Add(updateButton);
            rootGrid.Children.Add(buttonGrid);

            // Birth date picker dialog
            var datePicker = new SfDatePicker();
            datePicker.StyleId = "DatePicker";
            Grid.SetRow(datePicker, 0);
            datePicker.SetValue(SfPicker.ColumnHeaderHeightProperty, 40d);
            datePicker.HorizontalOptions = LayoutOptions.Center;
            datePicker.SetValue(SfPicker.PickerHeightProperty, 400d);
            datePicker.SetValue(BaseDatePicker.FromYearProperty, 1900);
            datePicker.IsVisible = false;
            datePicker.SetValue(SfPicker.PickerModeProperty, PickerMode.Dialog);
            datePicker.SetValue(SfPicker.PickerWidthProperty, 300d);
            datePicker.SetValue(SfPicker.HeaderBackgroundColorProperty, Colors.Primary);
            datePicker.SetValue(SfPicker.SelectedItemTextColorProperty, Colors.Primary);
            datePicker.SetValue(SfPicker.CancelButtonTextColorProperty, Colors.Second);
            datePicker.SetValue(SfPicker.OKButtonTextColorProperty, Colors.Primary);
            datePicker.VerticalOptions = LayoutOptions.Center;
            DatePicker = datePicker;
            rootGrid.Children.Add(datePicker);

            Content = rootGrid;
        }
    }
}
