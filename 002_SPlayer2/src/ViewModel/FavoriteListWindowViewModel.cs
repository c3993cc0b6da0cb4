/*
 * Holds the bindable state for a favourites window with two grids: a main table of RowTblMainModel
 * rows and a file-path table of RowTblFilePathModel rows, each with its own selected-row property.
 * Five nullable DataGridLength properties carry the widths of the album, artist, title, play-time
 * and play-count columns, and IsExpandFilePathList is a bool toggle. Every bound value goes
 * through the base class's GetPropertyValue/SetPropertyValue pair. Nothing in this class assigns
 * the five commands, so other code must set them.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using RalneNex.Model;
using RalneNex.Model.AttributeModel;
using RalneNex.ViewModel;
using SPlayer2.Model.DataModel;

namespace SPlayer2.ViewModel
{
    /// <summary>
    /// Has no logic of its own, so any reaction to a row change, a delete or the window closing
    /// comes through the command properties.
    /// </summary>
    class FavoriteListWindowViewModel : AbstractViewModel
    {
        //* Comand
        public ICommand ContentRenderCommand { set; get; }
        public ICommand SelectedChangeRowCommand { set;get; }
        public ICommand OkCommand { set; get; }
        public ICommand DeleteTableRowCommand { set; get; }
        public ICommand WindowClosingCommand { set; get; }

        //* Binding

        //Main Table DataGrid
        [DependencyProperty]
        public List<RowTblMainModel> TableMain
        {
            get
            {
                return this.GetPropertyValue<List<RowTblMainModel>>();
            }
            set
            {
                this.SetPropertyValue(value);
            }
        }

        //Main Table DataGridの選択changedプロパティ
        [DependencyProperty]
        public RowTblMainModel SelectedMainTableRow
        {
            get
            {
                // The selection and the table are separate properties, so nothing here keeps
                // SelectedMainTableRow inside TableMain or clears it when TableMain is replaced.
                return this.GetPropertyValue<RowTblMainModel>();
            }
            set
            {
                this.SetPropertyValue(value);
            }
        }

        //File Path Table DataGrid
        [DependencyProperty]
        public List<RowTblFilePathModel> TableFilePath
        {
            get
            {
                return this.GetPropertyValue<List<RowTblFilePathModel>>();
            }
            set
            {
                this.SetPropertyValue(value);
            }
        }

        /// <summary>
        /// The file-path selection follows the same rule as the main one: no link to TableFilePath
        /// is kept here.
        /// </summary>
        [DependencyProperty]
        public RowTblFilePathModel SelectedFilePathRow
        {
            get
            {
                return this.GetPropertyValue<RowTblFilePathModel>();
            }
            set
            {
                this.SetPropertyValue(value);
            }
        }

        /// <summary>
        /// Of the bound properties in this class, only this one passes an argument to its
        /// attribute, false.
        /// </summary>
        [DependencyProperty(false)]
        public bool IsExpandFilePathList
        {
            get
            {
                return this.GetPropertyValue<bool>();
            }
            set
            {
                this.SetPropertyValue(value);
            }
        }


        /// <summary>
        /// Each width is DataGridLength?, so null is a possible value, distinct from every concrete
        /// width. The getter and setter pass the nullable type straight through.
        /// </summary>
        [DependencyProperty]
        public DataGridLength? DataGridAlbumWidth
        {
            get
            {
                return this.GetPropertyValue<DataGridLength?>();
            }
            set
            {
                this.SetPropertyValue(value);
            }
        }

        [DependencyProperty]
        public DataGridLength? DataGridArtistWidth
        {
            get
            {
                return this.GetPropertyValue<DataGridLength?>();
            }
            set
            {
                this.SetPropertyValue(value);
            }
        }

        [DependencyProperty]
        public DataGridLength? DataGridTitleWidth
        {
            get
            {
                return this.GetPropertyValue<DataGridLength?>();
            }
            set
            {
                this.SetPropertyValue(value);
            }
        }

        [DependencyProperty]
        public DataGridLength? DataGridPlayTimeWidth
        {
            get
            {
                return this.GetPropertyValue<DataGridLength?>();
            }
            set
            {
                this.SetPropertyValue(value);
            }
        }

        [DependencyProperty]
        public DataGridLength? DataGridPlayCountWidth
        {
            get
            {
                return this.GetPropertyValue<DataGridLength?>();
            }
            set
            {
                this.SetPropertyValue(value);
            }
        }
    }
}
