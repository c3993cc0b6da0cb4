/*
 * Bindable state for a choice prompt: a message string, a nullable list of string/int pairs to
 * pick from, and an int for the chosen item. It also holds three command slots that other code
 * sets, and a plain IsOk flag outside the base-class helpers.
 */
using System.Collections.Generic;
using System.Windows.Input;
using RalneNex.Model.AttributeModel;
using RalneNex.ViewModel;

namespace SPlayer2.ViewModel
{
    /// <summary>
    /// 新規にファイルに登録する場合にこのウィンドウは表示される
    /// </summary>
    class InsertWindowViewModel : AbstractViewModel
    {
        //Commend
        public ICommand ContentRenderedCommand { set; get; }
        public ICommand OkCommand { set; get; }
        public ICommand CancelCommand { set; get; }

        //Binding

        //メッセージ
        [DependencyProperty]
        public string Message
        {
            get
            {
                return this.GetPropertyValue<string>();
            }
            set
            {
                this.SetPropertyValue(value);
            }
        }

        //選択アイテムのindex
        [DependencyProperty]
        public int SelectedValue
        {
            get
            {
                // Has the same int type as the Value in each SelectValues pair, but nothing here
                // checks that it matches one of them or that the list is non-null.
                return this.GetPropertyValue<int>();
            }
            set
            {
                this.SetPropertyValue(value);
            }
        }

        //リスト
        [DependencyProperty]
        public List<KeyValuePair<string, int>>? SelectValues
        {
            get
            {
                return this.GetPropertyValue<List<KeyValuePair<string, int>>?>();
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
