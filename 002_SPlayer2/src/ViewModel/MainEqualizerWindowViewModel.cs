/*
 * Bindable state for an equalizer window: an observable collection of EqualizerFileModel presets,
 * the selected preset, ten double properties named H70 through H16K, and an IsEnabled switch. All
 * of these are stored through the base class's GetPropertyValue/SetPropertyValue helpers, while
 * IsOk is a plain auto-property outside them. Nothing in this class assigns the six commands,
 * including those for loading, preset changes and value changes. Nothing here links the presets to
 * the ten values either, so other code must supply both.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using RalneNex.Model.AttributeModel;
using RalneNex.ViewModel;
using SPlayer2.Model.EqualizerData;

namespace SPlayer2.ViewModel
{
    /// <summary>
    /// MainEqualizerWindowViewModel
    /// </summary>
    class MainEqualizerWindowViewModel : AbstractViewModel
    {
        //Command
        public ICommand LoadCommand { set; get; }
        public ICommand OkCommand { set; get; }
        public ICommand CancelCommand { set; get; }
        public ICommand PresetChangeCommand { set; get; }
        public ICommand PresetOkCommand { set; get; }
        /// <summary>
        /// This is only a slot; the setters below do nothing but store, so a change to one of the
        /// ten values reaches this command only through bindings made elsewhere.
        /// </summary>
        public ICommand EqualizerValueChangedCommand { set; get; }

        //Other
        public bool IsOk { set; get; }

        //Binding
        //EqualizerPrisets list
        [DependencyProperty]
        public ObservableCollection<EqualizerFileModel>? Prisets
        {
            // Prisets is an ObservableCollection, unlike the List properties in the other window
            // models, so adding or removing presets raises collection-change notifications without
            // replacing the property value.
            get
            {
                return this.GetPropertyValue<ObservableCollection<EqualizerFileModel>?>();
            }
            set
            {
                this.SetPropertyValue(value);
            }
        }

        //Selected EqualizerPrisets
        [DependencyProperty]
        public EqualizerFileModel SelectPriset
        {
            // Nothing here keeps SelectPriset inside Prisets or copies its contents into the H
            // properties; that pairing happens outside this class.
            get
            {
                return this.GetPropertyValue<EqualizerFileModel>();
            }
            set
            {
                this.SetPropertyValue(value);
            }
        }

        /// <summary>
        /// The ten H properties run in the order of the numbers in their names, from H70 up to
        /// H16K. Each is a plain double with no range check, so any value, including a negative
        /// one, is stored as given.
        /// </summary>
        [DependencyProperty]
        public double H70
        {
            get
            {
                return this.GetPropertyValue<double>();
            }
            set
            {
                this.SetPropertyValue(value);
            }
        }

        [DependencyProperty]
        public double H180
        {
            get
            {
                return this.GetPropertyValue<double>();
            }
            set
            {
                this.SetPropertyValue(value);
            }
        }

        [DependencyProperty]
        public double H320
        {
            get
            {
                return this.GetPropertyValue<double>();
            }
            set
            {
                this.SetPropertyValue(value);
            }
        }

        [DependencyProperty]
        public double H600
        {
            get
            {
                return this.GetPropertyValue<double>();
            }
            set
            {
                this.SetPropertyValue(value);
            }
        }

        [DependencyProperty]
        public double H1K
        {
            get
            {
                return this.GetPropertyValue<double>();
            }
            set
            {
                this.SetPropertyValue(value);
            }
        }

        [DependencyProperty]
        public double H3K
        {
            get
            {
                return this.GetPropertyValue<double>();
            }
            set
            {
                this.SetPropertyValue(value);
            }
        }

        [DependencyProperty]
        public double H6K
        {
            get
            {
                return this.GetPropertyValue<double>();
            }
            set
            {
                this.SetPropertyValue(value);
            }
        }

        [DependencyProperty]
        public double H12K
        {
            get
            {
                return this.GetPropertyValue<double>();
            }
            set
            {
                this.SetPropertyValue(value);
            }
        }

        [DependencyProperty]
        public double H14K
        {
            get
            {
                return this.GetPropertyValue<double>();
            }
            set
            {
                this.SetPropertyValue(value);
            }
        }

        [DependencyProperty]
        public double H16K
        {
            get
            {
                return this.GetPropertyValue<double>();
            }
            set
            {
                this.SetPropertyValue(value);
            }
        }

        //equalizerの有効／無効判定
        [DependencyProperty]
        public bool IsEnabled
        {
            // IsEnabled is separate from the ten values, and switching it changes none of them
            // here.
            get
            {
                return this.GetPropertyValue<bool>();
            }
            set
            {
                this.SetPropertyValue(value);
            }
        }
    }
}
