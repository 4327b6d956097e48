/*
 * Lays out the shared rating view model in code: a close icon bound to BackCommand, the driver's
 * avatar and name, a five-star control whose value changes fire TappedCommand, a tickable reason
 * list, a comment label that opens the comment popup, and a Send button. The view model receives
 * the param before it becomes the BindingContext, so the driver bindings find values at once.
 */
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.Rating;
using Shared.Business.Form;
using Shared.Business.PartnerComponents.JalbeTor2023.Rating;
using Shared.Core.Behavior;
using Shared.Core.Converter;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Syncfusion.SfRating.XForms;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.RalreRio.Rating
{
    /// <summary>The rating grid for page types other than G7V2: stars, reasons to tick, a comment, Send.</summary>
    public class RatingMainGridG7 : MainGrid
    {
        public RatingMainGridG7(RatingParam param)
        {
            var viewModel = new RatingMainGridG7ViewModel();
            viewModel.UpdateParam(param);
            BindingContext = viewModel;

            var close = new JIcon { TextIcon = "\uF00D", FontFamily = FontFamilyCore.FontAwesome5ProLight, HorizontalOptions = LayoutOptions.End };
            close.SetBinding(JIcon.CommandProperty, nameof(viewModel.BackCommand));
            var avatar = new SfAvatarViewCircle { ImageDefault = Images.IcUserMenu, HorizontalOptions = LayoutOptions.Center };
            avatar.SetBinding(SfAvatarViewCircle.ImageUrlProperty, nameof(viewModel.DriverImage));
            var driver = new Label { HorizontalOptions = LayoutOptions.Center };
            driver.SetBinding(Label.TextProperty, nameof(viewModel.DriverName));

            var stars = new SfRating { ItemCount = 5, HorizontalOptions = LayoutOptions.Center };
            stars.SetBinding(SfRating.ValueProperty, nameof(viewModel.Rating));
            // Each ValueChanged runs TappedCommand, and LoadReasons reads Rating, so the bound
            // Rating must already hold the new value.
            var starChanged = new EventToCommandBehavior { EventName = nameof(SfRating.ValueChanged) };
            starChanged.SetBinding(EventToCommandBehavior.CommandProperty, nameof(viewModel.TappedCommand));
            stars.Behaviors.Add(starChanged);

            var reasons = new StackLayout();
            // The list shows only when the chosen star has reasons.
            reasons.SetBinding(IsVisibleProperty, "RatingStarViewModel.IsReasonListShow");
            reasons.SetBinding(BindableLayout.ItemsSourceProperty, nameof(viewModel.DataSet));
            // Each row's icon binds to IsActive through IconCheckSquareConverter and its text to
            // NameVi, and a tapped row runs ItemTappedCommand.
            BindableLayout.SetItemTemplate(reasons, RowTemplate.IconText(this, nameof(viewModel.ItemTappedCommand), nameof(RatingItemViewModel.IsActive), nameof(RatingItemViewModel.NameVi), new IconCheckSquareConverter()));

            var comment = new Label();
            // TargetNullValue shows the placeholder while RateInfo is null, so the tap target
            // always has text.
            comment.SetBinding(Label.TextProperty, new Binding(nameof(viewModel.RateInfo)) { TargetNullValue = Strings.RatingCommentPlaceholder });
            var feedback = new TapGestureRecognizer();
            feedback.SetBinding(TapGestureRecognizer.CommandProperty, nameof(viewModel.FeedbackCommand));
            comment.GestureRecognizers.Add(feedback);

            var send = new TextButton { Text = Strings.RatingBtnSend, AllCaps = true };
            var sendTap = new TapGestureRecognizer();
            // Send runs through a tap gesture bound to SendRatingCommand.
            sendTap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(viewModel.SendRatingCommand));
            send.GestureRecognizers.Add(sendTap);

            Children.Add(new ScrollView
            {
                Content = new StackLayout { Padding = 20, Children = { close, avatar, driver, new Label { Text = Strings.AskRatingLabel }, stars, reasons, comment, send } }
            });
        }
    }
}
