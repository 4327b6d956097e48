/*
 * Builds an account edit page from its markup and hands the page's date picker to the
 * AccountEditG7ViewModel found in its binding context. Two private loaders each return a new
 * combobox data template, one default and one specific. ReferenceCodeVm is a label view model with
 * three bindable properties: button visibility, button icon and lock-button visibility.
 */
using Shared.Business.Component.Profile.AccountSetting;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Template;
using Shared.Core.Widget;
using Shared.Core.Widget.datepicker;

namespace Shared.Business.PartnerComponents.RalreRio
{

    public partial class AccountEditPageG7 : LfContentPage
    {
        /// <summary>
        /// Handed to the view model's UpdateParam in the constructor.
        /// </summary>
        private SfDatePicker DatePicker;

        /// <summary>
        /// The cast assumes BindingContext already holds an AccountEditG7ViewModel once
        /// InitializeComponent returns.
        /// </summary>
        public AccountEditPageG7()
        {
            InitializeComponent();
            // DatePicker exists only after InitializeComponent, so this call must follow it.
            ObjectExtender.CastObject<AccountEditG7ViewModel>(BindingContext).UpdateParam(DatePicker);
        }

        /// <summary>
        /// Each call builds a new template instance, so no template object is shared between
        /// callers.
        /// </summary>
        private sealed class DefaultComboboxTemplateLoader
        {
            internal object LoadDataTemplate()
            {
                return new ComboboxDefaultDataTemplate();
            }
        }

        private sealed class SpecificComboboxTemplateLoader
        {
            internal object LoadDataTemplate()
            {
                return new ComboboxSpecificDataTemplate();
            }
        }
    }

    public class ReferenceCodeVm:LabelViewModel
    {
     
        
        /// <summary>
        /// Backing field read and written only through IsVisibleButton.
        /// </summary>
        private bool _isVisibleButton;

        public bool IsVisibleButton
        {
            get { return _isVisibleButton; }
            set
            {
                // Goes through the base SetProperty helper, as do the other two setters in this
                // class.
                SetProperty(ref _isVisibleButton , value);
            }
        }
        
        private string _iconButton;
        public string IconButton
        {
            get { return _iconButton; }
            set
            {
                SetProperty(ref _iconButton, value);
            }
        }
        
        private bool _isVisibleLockButton;

        public bool IsVisibleLockButton
        {
            get { return _isVisibleLockButton; }
            set
            {
                SetProperty(ref _isVisibleLockButton , value);
            }
        }

        /// <summary>
        /// Passes null and 500 to the LabelViewModel constructor and sets no fields of its own, so
        /// all three properties start as false or null.
        /// </summary>
        public ReferenceCodeVm() : base(null, 500) { }
        
       
        
    }
}
