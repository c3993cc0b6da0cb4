/*
 * Holds the state for choosing a CD drive: a list of CdDriveModel entries and the selected entry,
 * both stored through the base class's GetPropertyValue/SetPropertyValue helpers rather than
 * backing fields. Nothing in this class assigns the six command properties, so other code must set
 * them. IsOk is a plain flag kept outside those helpers.
 */
using System.Collections.Generic;
using System.Windows.Input;
using RalneNex.Model.AttributeModel;
using RalneNex.ViewModel;
using SPlayer2.Model.AudioCD;

namespace SPlayer2.ViewModel
{
    /// <summary>
    /// Cdウィンドウのビューモデルクラス
    /// </summary>
    class CdWindowsViewModel : AbstractViewModel
    {
        //Commend
        public ICommand InitializedCommand { set; get; }
        public ICommand ContentRenderedCommand { set; get; }
        public ICommand RefreshCdDriveListCommand { set; get; }
        public ICommand SlectedChangeCommand { set; get; }
        public ICommand OkCommand { set; get; }
        public ICommand CancelCommand { set; get; }

        //Binding
        [DependencyProperty]
        public List<CdDriveModel> CdDrives
        {
            get
            {
                return this.GetPropertyValue<List<CdDriveModel>>();
            }
            set
            {
                this.SetPropertyValue(value);
            }
        }

        /// <summary>
        /// Nothing here checks that SelectedCdDrive is an element of CdDrives, and nothing clears
        /// it when the list is replaced.
        /// </summary>
        [DependencyProperty]
        public CdDriveModel SelectedCdDrive
        {
            get
            {
                return this.GetPropertyValue<CdDriveModel>();
            }
            set
            {
                this.SetPropertyValue(value);
            }
        }

        //Other
        public bool IsOk { set; get; }
    }
}
