/*
 * Builds the rating screen in code, bound to a view model it creates itself: a header with close
 * icon, driver avatar, name and five-star rating, a read-only feedback box, a reason list, a tip
 * section and a send button.
 */
using System.Collections.ObjectModel;
using Shared.Business.Components.Home.Rating;
using Shared.Business.Form;
using Shared.Core.Behavior;
using Shared.Core.Converter;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Syncfusion.ListView.XForms;
using Syncfusion.SfRating.XForms;
using Syncfusion.XForms.Border;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.RalreRio.Rating
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RatingMainGridG7V5 : Components.Home.Main.MainGrid
    {
        private StackLayout RateReasonStackLayout;

        public RatingMainGridG7V5()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chaining to this() runs InitializeComponent first, so BindingContext already holds the
        /// view model when it is cast and given the parameter.
        /// </summary>
        public RatingMainGridG7V5(RatingParam param) : this()
        {
            ((RatingMainGridG7V5ViewModel)BindingContext).UpdateParam(param);
        }

        private void InitializeComponent()
        {
            RatingMainGridG7V5ViewModel viewModel = new RatingMainGridG7V5ViewModel();

            Resources = new ResourceDictionary();
            Resources.Add("FontAttributeConverter", new FontAttributeConverter());
            Resources.Add("RatingColorConverter", new RatingColorConverterV2());
            Resources.Add("CheckSquareIconConverter", new IconCheckSquareConverter());
            Resources.Add("FontFamilyConverter", new Shared.Core.Converter.FontFamilyConverter());
            Resources.Add("SelectColorConverter", new SelectColorConverter
            {
                Unselected = Shared.Business.Resources.Colors.ColorGray
            });

            BindingContext = viewModel;

            var boldFont = (string)Application.Current.Resources["BoldFont"];

            var scrollView = new ScrollView();

            var OuterGrid = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(20),
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };

            var MainGridLayout = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };
            MainGridLayout.SetValue(Grid.RowProperty, 0);

            var headerGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.StartAndExpand,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };
            headerGrid.SetValue(Grid.RowProperty, 0);

            var titleStackLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal
            };

            var titleLabel = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Text = Strings.RatingTitle,
                TextTransform = TextTransform.Uppercase,
                TextColor = Color.Black,
                FontSize = FontDimen.Large,
                FontAttributes = FontAttributes.Bold,
                FontFamily = boldFont
            };
            titleStackLayout.Children.Add(titleLabel);

            var backIcon = new JIcon
            {
                FontFamily = FontFamilyCore.FontAwesome5ProLight,
                TextIcon = "\uF00D",
            };
            backIcon.Color = Color.Black;
            backIcon.SetValue(Label.FontSizeProperty, 32.0);
            backIcon.SetValue(Label.VerticalTextAlignmentProperty, TextAlignment.Center);
            backIcon.SetValue(HorizontalOptionsProperty, LayoutOptions.End);
            backIcon.SetValue(VerticalOptionsProperty, LayoutOptions.CenterAndExpand);
            backIcon.SetBinding(JIcon.CommandProperty, "BackCommand");
            titleStackLayout.Children.Add(backIcon);

            headerGrid.Children.Add(titleStackLayout);

            var driverAvatar = new SfAvatarViewCircle();
            driverAvatar.SetValue(SfAvatarViewCircle.SizeProperty, 90.0);
            driverAvatar.SetValue(HorizontalOptionsProperty, LayoutOptions.CenterAndExpand);
            driverAvatar.SetValue(Grid.RowProperty, 1);
            driverAvatar.SetValue(SfAvatarViewCircle.XCornerRadiusProperty, 50f);
            driverAvatar.SetValue(SfAvatarViewCircle.XTintColorProperty, Shared.Core.Resources.Colors.Primary);
            driverAvatar.SetValue(SfAvatarViewCircle.ImageDefaultProperty, Images.IcUserMenu);
            driverAvatar.SetBinding(SfAvatarViewCircle.ImageUrlProperty, "DriverImage");
            headerGrid.Children.Add(driverAvatar);

            var driverNameLabel = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Padding = new Thickness(0, 0, 0, 8),
                TextColor = Shared.Core.Resources.Colors.Primary,
                FontSize = FontDimen.MediumPlus,
                FontAttributes = FontAttributes.Bold,
                FontFamily = boldFont
            };
            driverNameLabel.SetBinding(Label.TextProperty, "DriverName");
            driverNameLabel.SetValue(Grid.RowProperty, 2);
            headerGrid.Children.Add(driverNameLabel);

            var askRatingLabel = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Text = Strings.AskRatingLabel,
                TextColor = Color.Black,
                HorizontalTextAlignment = TextAlignment.Start,
                FontSize = FontDimen.SmallPlus
            };
            askRatingLabel.SetValue(Grid.RowProperty, 3);
            headerGrid.Children.Add(askRatingLabel);

            var ratingView = new SfRating
            {
                EnableCustomView = true,
                Margin = new Thickness(0, 0, 0, 8),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                ItemCount = 5,
                ItemSpacing = 15,
                ItemSize = 32
            };
            ratingView.SetValue(Grid.RowProperty, 4);
            ratingView.SetBinding(SfRating.ValueProperty, "Rating");

            var _ratingCollection = new ObservableCollection<SfRatingItem>();

            var jIconOne = new JIcon
            {
                FontFamily = FontFamilyCore.FontAwesome5Solid,
                TextIcon = "\uF005",
            };
            jIconOne.SetBinding(Label.TextColorProperty, new Binding("Rating")
            {
                Converter = (IValueConverter)Resources["RatingColorConverter"],
                ConverterParameter = "1"
            });
            
            jIconOne.SetValue(Label.FontSizeProperty, 28.0);
            jIconOne.SetValue(Label.VerticalTextAlignmentProperty, TextAlignment.Center);
            jIconOne.SetValue(HorizontalOptionsProperty, LayoutOptions.Center);
            jIconOne.SetValue(VerticalOptionsProperty, LayoutOptions.CenterAndExpand);
            
            var jRatingOne = new SfRatingItem();
            jRatingOne.SetValue(SfRatingItem.SelectedViewProperty, jIconOne);
            
            var jIconOneUnselected = new JIcon
            {
                FontFamily = FontFamilyCore.FontAwesome5Solid,
                TextIcon = "\uF005",
            };
            jIconOneUnselected.SetBinding(Label.TextColorProperty, new Binding("Rating")
            {
                Converter = (IValueConverter)Resources["RatingColorConverter"],
                ConverterParameter = "1"
            });
            
            jIconOneUnselected.SetValue(Label.FontSizeProperty, 28.0);
            jIconOneUnselected.SetValue(Label.VerticalTextAlignmentProperty, TextAlignment.Center);
            jIconOneUnselected.SetValue(HorizontalOptionsProperty, LayoutOptions.Center);
            jIconOneUnselected.SetValue(VerticalOptionsProperty, LayoutOptions.CenterAndExpand);

            jRatingOne.SetValue(SfRatingItem.UnSelectedViewProperty, jIconOneUnselected);
            _ratingCollection.Add(jRatingOne);
            
            var jIconTwo = new JIcon
            {
                FontFamily = FontFamilyCore.FontAwesome5Solid,
                TextIcon = "\uF005",
            };
            jIconTwo.SetBinding(Label.TextColorProperty, new Binding("Rating")
            {
                Converter = (IValueConverter)Resources["RatingColorConverter"],
                ConverterParameter = "2"
            });

            jIconTwo.SetValue(Label.FontSizeProperty, 28.0);
            jIconTwo.SetValue(Label.VerticalTextAlignmentProperty, TextAlignment.Center);
            jIconTwo.SetValue(HorizontalOptionsProperty, LayoutOptions.Center);
            jIconTwo.SetValue(VerticalOptionsProperty, LayoutOptions.CenterAndExpand);

            var jRatingTwo = new SfRatingItem();
            jRatingTwo.SetValue(SfRatingItem.SelectedViewProperty, jIconTwo);

            var jIconTwoUnselected = new JIcon
            {
                FontFamily = FontFamilyCore.FontAwesome5Solid,
                TextIcon = "\uF005",
            };
            jIconTwoUnselected.SetBinding(Label.TextColorProperty, new Binding("Rating")
            {
                Converter = (IValueConverter)Resources["RatingColorConverter"],
                ConverterParameter = "2"
            });

            jIconTwoUnselected.SetValue(Label.FontSizeProperty, 28.0);
            jIconTwoUnselected.SetValue(Label.VerticalTextAlignmentProperty, TextAlignment.Center);
            jIconTwoUnselected.SetValue(HorizontalOptionsProperty, LayoutOptions.Center);
            jIconTwoUnselected.SetValue(VerticalOptionsProperty, LayoutOptions.CenterAndExpand);
            
            jRatingTwo.SetValue(SfRatingItem.UnSelectedViewProperty, jIconTwoUnselected);
            _ratingCollection.Add(jRatingTwo);
            
            var jIconThree = new JIcon
            {
                FontFamily = FontFamilyCore.FontAwesome5Solid,
                TextIcon = "\uF005",
            };
            jIconThree.SetBinding(Label.TextColorProperty, new Binding("Rating")
            {
                Converter = (IValueConverter)Resources["RatingColorConverter"],
                ConverterParameter = "3"
            });
            
            jIconThree.SetValue(Label.FontSizeProperty, 28.0);
            jIconThree.SetValue(Label.VerticalTextAlignmentProperty, TextAlignment.Center);
            jIconThree.SetValue(HorizontalOptionsProperty, LayoutOptions.Center);
            jIconThree.SetValue(VerticalOptionsProperty, LayoutOptions.CenterAndExpand);
            
            var jRatingThree = new SfRatingItem();
            jRatingThree.SetValue(SfRatingItem.SelectedViewProperty, jIconThree);

            var jIconThreeUnselected = new JIcon
            {
                FontFamily = FontFamilyCore.FontAwesome5Solid,
                TextIcon = "\uF005",
            };
            jIconThreeUnselected.SetBinding(Label.TextColorProperty, new Binding("Rating")
            {
                Converter = (IValueConverter)Resources["RatingColorConverter"],
                ConverterParameter = "3"
            });
            
            jIconThreeUnselected.SetValue(Label.FontSizeProperty, 28.0);
            jIconThreeUnselected.SetValue(Label.VerticalTextAlignmentProperty, TextAlignment.Center);
            jIconThreeUnselected.SetValue(HorizontalOptionsProperty, LayoutOptions.Center);
            jIconThreeUnselected.SetValue(VerticalOptionsProperty, LayoutOptions.CenterAndExpand);
            
            jRatingThree.SetValue(SfRatingItem.UnSelectedViewProperty, jIconThreeUnselected);
            _ratingCollection.Add(jRatingThree);
            
            var jIconFour = new JIcon
            {
                FontFamily = FontFamilyCore.FontAwesome5Solid,
                TextIcon = "\uF005",
            };
            jIconFour.SetBinding(Label.TextColorProperty, new Binding("Rating")
            {
                Converter = (IValueConverter)Resources["RatingColorConverter"],
                ConverterParameter = "4"
            });

            jIconFour.SetValue(Label.FontSizeProperty, 28.0);
            jIconFour.SetValue(Label.VerticalTextAlignmentProperty, TextAlignment.Center);
            jIconFour.SetValue(HorizontalOptionsProperty, LayoutOptions.Center);
            jIconFour.SetValue(VerticalOptionsProperty, LayoutOptions.CenterAndExpand);

            var jRatingFour = new SfRatingItem();
            jRatingFour.SetValue(SfRatingItem.SelectedViewProperty, jIconFour);

            var jIconFourUnselected = new JIcon
            {
                FontFamily = FontFamilyCore.FontAwesome5Solid,
                TextIcon = "\uF005",
            };
            jIconFourUnselected.SetBinding(Label.TextColorProperty, new Binding("Rating")
            {
                Converter = (IValueConverter)Resources["RatingColorConverter"],
                ConverterParameter = "4"
            });

            jIconFourUnselected.SetValue(Label.FontSizeProperty, 28.0);
            jIconFourUnselected.SetValue(Label.VerticalTextAlignmentProperty, TextAlignment.Center);
            jIconFourUnselected.SetValue(HorizontalOptionsProperty, LayoutOptions.Center);
            jIconFourUnselected.SetValue(VerticalOptionsProperty, LayoutOptions.CenterAndExpand);
            
            jRatingFour.SetValue(SfRatingItem.UnSelectedViewProperty, jIconFourUnselected);
            _ratingCollection.Add(jRatingFour);
            
            var jIconFive = new JIcon
            {
                FontFamily = FontFamilyCore.FontAwesome5Solid,
                TextIcon = "\uF005",
            };
            jIconFive.SetBinding(Label.TextColorProperty, new Binding("Rating")
            {
                Converter = (IValueConverter)Resources["RatingColorConverter"],
                ConverterParameter = "5"
            });

            jIconFive.SetValue(Label.FontSizeProperty, 28.0);
            jIconFive.SetValue(Label.VerticalTextAlignmentProperty, TextAlignment.Center);
            jIconFive.SetValue(HorizontalOptionsProperty, LayoutOptions.Center);
            jIconFive.SetValue(VerticalOptionsProperty, LayoutOptions.CenterAndExpand);
            
            var jRatingFive = new SfRatingItem();
            jRatingFive.SetValue(SfRatingItem.SelectedViewProperty, jIconFive);

            var jIconFiveUnselected = new JIcon
            {
                FontFamily = FontFamilyCore.FontAwesome5Solid,
                TextIcon = "\uF005",
            };
            jIconFiveUnselected.SetBinding(Label.TextColorProperty, new Binding("Rating")
            {
                Converter = (IValueConverter)Resources["RatingColorConverter"],
                ConverterParameter = "5"
            });

            jIconFiveUnselected.SetValue(Label.FontSizeProperty, 28.0);
            jIconFiveUnselected.SetValue(Label.VerticalTextAlignmentProperty, TextAlignment.Center);
            jIconFiveUnselected.SetValue(HorizontalOptionsProperty, LayoutOptions.Center);
            jIconFiveUnselected.SetValue(VerticalOptionsProperty, LayoutOptions.CenterAndExpand);
            
            jRatingFive.SetValue(SfRatingItem.UnSelectedViewProperty, jIconFiveUnselected);
            _ratingCollection.Add(jRatingFive);

            ratingView.SetValue(SfRating.ItemsProperty, _ratingCollection);

            var eventBehavior = new EventToCommandBehavior
            {
                EventName = "ValueChanged"
            };
            eventBehavior.SetBinding(EventToCommandBehavior.CommandProperty, nameof(viewModel.TappedCommand));
            ratingView.Behaviors.Add(eventBehavior);

            headerGrid.Children.Add(ratingView);
            MainGridLayout.Children.Add(headerGrid);

            BackgroundColor = Color.White;

            SfBorder feedbackBorder = new SfBorder
            {
                BackgroundColor = Shared.Business.Resources.Colors.BgLight,
                BorderWidth = 1,
                BorderColor = Color.Black,
                HeightRequest = 75,
                CornerRadius = new Thickness(8),
                VerticalOptions = LayoutOptions.Center
            };
            feedbackBorder.SetValue(Grid.RowProperty, 1);

            var feedbackTap = new TapGestureRecognizer();
            feedbackTap.SetBinding(TapGestureRecognizer.CommandProperty, "FeedbackCommand");
            feedbackBorder.GestureRecognizers.Add(feedbackTap);

            JEntry feedbackEntry = new JEntry()
            {
                FontSize = Shared.Core.Resources.FontDimen.SmallPlus,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                IsReadOnly = true
            };

            feedbackEntry.SetBinding(Entry.TextProperty, new Binding("RateInfo"));
            feedbackEntry.SetValue(VisualElement.InputTransparentProperty, true);
            feedbackEntry.SetValue(Entry.HorizontalTextAlignmentProperty, TextAlignment.Start);
            feedbackEntry.SetValue(Entry.PlaceholderProperty, Strings.RatingCommentPlaceholder);

            feedbackBorder.Content = feedbackEntry;

            MainGridLayout.Children.Add(feedbackBorder);

            RateReasonStackLayout = new StackLayout();
            RateReasonStackLayout.SetValue(Grid.RowProperty, 2);
            RateReasonStackLayout.SetBinding(IsVisibleProperty, $"{nameof(viewModel.RatingStarViewModel)}.{nameof(viewModel.RatingStarViewModel.IsReasonListShow)}");
            RateReasonStackLayout.SetValue(StackLayout.OrientationProperty, StackOrientation.Vertical);
            RateReasonStackLayout.SetBinding(BindableLayout.ItemsSourceProperty, nameof(viewModel.DataSet));
            RateReasonStackLayout.SetValue(MarginProperty, new Thickness(top: 5, left: 0, right: 0, bottom: 0));

            RateReasonStackLayout.SetValue(BindableLayout.ItemTemplateProperty, CreateRateReasonTemplate());

            MainGridLayout.Children.Add(RateReasonStackLayout);
            OuterGrid.Children.Add(MainGridLayout);

            var TipStackLayout = new StackLayout();
            TipStackLayout.SetValue(Grid.RowProperty, 1);
            TipStackLayout.SetBinding(IsVisibleProperty, "IsTipShow");
            TipStackLayout.SetValue(MarginProperty, new Thickness(top: 8, left: 0, right: 0, bottom: 0));

            var TipTitleLabel = new Label();
            TipTitleLabel.SetValue(VerticalOptionsProperty, LayoutOptions.Start);
            TipTitleLabel.SetValue(HorizontalOptionsProperty, LayoutOptions.Start);
            TipTitleLabel.SetValue(Label.PaddingProperty, new Thickness(top: 0, left: 0, right: 0, bottom: 8));
            TipTitleLabel.SetValue(Label.TextProperty, Strings.TipLabel);
            TipTitleLabel.SetValue(Label.LineHeightProperty, 1.2);
            TipTitleLabel.SetValue(Label.TextColorProperty, Color.Black);
            TipTitleLabel.SetValue(Label.FontSizeProperty, Core.Resources.FontDimen.SmallPlus);

            TipStackLayout.Children.Add(TipTitleLabel);
            
            var TipListView = new SfListView();
            TipListView.SetValue(SfListView.IsScrollBarVisibleProperty, false);
            TipListView.SetValue(SfListView.OrientationProperty, Syncfusion.ListView.XForms.Orientation.Horizontal);
            TipListView.SetValue(SfListView.ItemSpacingProperty, new Thickness(2));
            TipListView.SetValue(SfListView.AutoFitModeProperty, AutoFitMode.DynamicHeight);
            TipListView.SetValue(VisualElement.HeightRequestProperty, 45.0);
            TipListView.SetBinding(SfListView.ItemsSourceProperty, "TipItems");
            
            TipListView.SetValue(SfListView.ItemTemplateProperty, LoadDataTemplate());

            TipStackLayout.Children.Add(TipListView);

            var TipErrorMessageLabel = new Label();
            TipErrorMessageLabel.SetValue(VerticalOptionsProperty, LayoutOptions.Center);
            TipErrorMessageLabel.SetValue(HorizontalOptionsProperty, LayoutOptions.Center);
            TipErrorMessageLabel.SetBinding(IsVisibleProperty, "ErrorMessage.IsVisible");
            TipErrorMessageLabel.SetBinding(Label.TextProperty, "ErrorMessage.Text");
            TipErrorMessageLabel.SetValue(Label.TextColorProperty, Color.Red);
            TipErrorMessageLabel.SetValue(Label.FontSizeProperty, Core.Resources.FontDimen.Small);
            
            TipStackLayout.Children.Add(TipErrorMessageLabel);

            var TipEntryStackLayout = new StackLayout();
            var tipEntryTap = new TapGestureRecognizer();
            tipEntryTap.SetBinding(TapGestureRecognizer.CommandProperty, "TipMoneyEntry.Command");
            TipEntryStackLayout.GestureRecognizers.Add(tipEntryTap);

            var TipEntry = new JEntry();
            TipEntry.SetValue(Entry.FontSizeProperty, Core.Resources.FontDimen.SmallPlus);
            TipEntry.SetValue(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
            TipEntry.SetValue(View.VerticalOptionsProperty, LayoutOptions.CenterAndExpand);

            TipEntry.SetValue(InputView.IsReadOnlyProperty, true);
            TipEntry.SetValue(VisualElement.InputTransparentProperty, true);

            TipEntry.SetBinding(Entry.FontAttributesProperty, "TipMoneyEntry.Text", converter: (IValueConverter)Resources["FontAttributeConverter"]);
            TipEntry.SetBinding(Entry.TextProperty, "TipMoneyEntry.Text");

            TipEntry.SetValue(Entry.PlaceholderProperty, Strings.InputMoney);
            
            TipEntryStackLayout.Children.Add(TipEntry);

            var lineDivider = new HDivider();
            lineDivider.SetValue(VisualElement.HeightRequestProperty, 1.0);
            lineDivider.SetValue(VisualElement.BackgroundColorProperty, Shared.Core.Resources.Colors.Primary);

            TipEntryStackLayout.Children.Add(lineDivider);
            
            TipStackLayout.Children.Add(TipEntryStackLayout);
            
            var ErrorMessageLabel = new Label();
            ErrorMessageLabel.SetValue(VerticalOptionsProperty, LayoutOptions.Start);
            ErrorMessageLabel.SetValue(HorizontalOptionsProperty, LayoutOptions.Start);
            ErrorMessageLabel.SetValue(Label.TextProperty, Strings.TipHint);
            ErrorMessageLabel.SetValue(Label.TextColorProperty, Color.Red);
            ErrorMessageLabel.SetValue(Label.FontAttributesProperty, FontAttributes.Bold);
            ErrorMessageLabel.SetValue(Label.FontSizeProperty, Core.Resources.FontDimen.SmallPlus);
            
            TipStackLayout.Children.Add(ErrorMessageLabel);

            OuterGrid.Children.Add(TipStackLayout);
            
            var TipSendButton = new TextButton();
            TipSendButton.SetValue(MarginProperty, new Thickness(top: 16, left: 0, right: 0, bottom: 0));
            TipSendButton.SetValue(Grid.RowProperty, 2);
            TipSendButton.SetValue(HorizontalOptionsProperty, LayoutOptions.Fill);
            TipSendButton.SetValue(HeightRequestProperty, 40.0);
            TipSendButton.SetValue(Frame.CornerRadiusProperty, 15f);
            TipSendButton.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(0, 5));
            TipSendButton.SetValue(VisualElement.BackgroundColorProperty, Shared.Core.Resources.Colors.Primary);
            TipSendButton.SetValue(TextButton.TextProperty, Strings.RatingBtnSend);
            TipSendButton.SetValue(TextButton.TextColorProperty, Color.White);
            TipSendButton.SetValue(TextButton.AllCapsProperty, true);
            TipSendButton.SetValue(TextButton.TextSizeProperty, Core.Resources.FontDimen.Large);
            TipSendButton.SetValue(TextButton.TextAttributesProperty, FontAttributes.Bold);

            var sendTap = new TapGestureRecognizer();
            sendTap.SetBinding(TapGestureRecognizer.CommandProperty, "SendRatingCommand");
            TipSendButton.GestureRecognizers.Add(sendTap);

            OuterGrid.Children.Add(TipSendButton);

            scrollView.Content = OuterGrid;

            Children.Add(scrollView);
        }
    }
}
