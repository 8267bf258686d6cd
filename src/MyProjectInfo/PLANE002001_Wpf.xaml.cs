using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ProjectPub_Rev;

namespace MyProjectInfo
{
    /// <summary>
    /// 节点窗口：编辑一个挑板节点（名称、编号、悬挑板、翻边、吊板），预览随值重画。
    /// 布置：节点交给 DrawSlabEdgeDetail。已布置的节点（编号在节点记录中）增、改、删一个构件或删除节点，
    /// 即成为 CorrectSlabEdgeDetails 的修改，窗口随之关闭。
    /// </summary>
    public partial class PLANE002001_Wpf : Window
    {
        // The node stays from one opening to the next, so a placed node can be corrected later.
        static CSimDetail_Rev node = new CSimDetail_Rev { OverhangPlateList = new ObservableCollection<CSimDetailPlate_Rev>(), ConcTurnupList = new ObservableCollection<CSimDetailWall_Rev>(), ConcHangerList = new ObservableCollection<CSimDetailWall_Rev>() };
        CSimProDetailIds_Rev proIds;

        public PLANE002001_Wpf(string RevitModelPath, string RevitProName)
        {
            InitializeComponent();
            proIds = new CSimProDetailIds_Rev(RevitModelPath, RevitProName);
            proIds.LoadIdsData();
            DataContext = node;
            // The lists are fields, which bindings can't reach.
            plateGrid.ItemsSource = node.OverhangPlateList;
            turnupGrid.ItemsSource = node.ConcTurnupList;
            hangerGrid.ItemsSource = node.ConcHangerList;
            // A new member takes the next number of its list (the number its record and changes name
            // it by) and a size: with every reach 0 the preview's scale is infinite and its lines NaN.
            plateGrid.AddingNewItem += (s, e) => e.NewItem = new CSimDetailPlate_Rev { Id = node.OverhangPlateList.Select(p => p.Id).DefaultIfEmpty().Max() + 1, Thick = 120, FirstPlaHang = 1200 };
            turnupGrid.AddingNewItem += (s, e) => e.NewItem = new CSimDetailWall_Rev { Id = node.ConcTurnupList.Select(w => w.Id).DefaultIfEmpty().Max() + 1, Thick = 100, Height = 300 };
            hangerGrid.AddingNewItem += (s, e) => e.NewItem = new CSimDetailWall_Rev { Id = node.ConcHangerList.Select(w => w.Id).DefaultIfEmpty().Max() + 1, Thick = 100, Height = 300 };
            DataGrid[] grids = { plateGrid, turnupGrid, hangerGrid };
            for (int i = 0; i < 3; i++)
            {
                DataGrid grid = grids[i];
                int type = i + 1;   //1:悬挑板 2:翻边 3:吊板
                grid.SelectionMode = DataGridSelectionMode.Single;
                grid.AutoGeneratingColumn += (s, e) => e.Cancel = e.PropertyName == "Ang";   // Ang is read by nothing
                // The cell's value reaches the member after this event: redraw once it has.
                grid.CellEditEnding += (s, e) => Dispatcher.BeginInvoke(new Action(Redraw));
                grid.RowEditEnding += (s, e) => { if (e.EditAction == DataGridEditAction.Commit) Edit(type, e.Row.Item, e.Row.IsNewItem ? 1 : 2); };
                CommandManager.AddPreviewExecutedHandler(grid, (s, e) => { if (e.Command == DataGrid.DeleteCommand) Edit(type, grid.SelectedItem, 3); });
            }
            plateGrid.SelectionChanged += (s, e) => Redraw();
            Redraw();
        }

        bool Placed => proIds.ProIds.Exists(p => p.DetailId == node.DetailId);

        /// <summary>
        /// 预览：选中的悬挑板标红并画出其负筋
        /// </summary>
        void Redraw()
        {
            int plate = node.OverhangPlateList.IndexOf(plateGrid.SelectedItem as CSimDetailPlate_Rev);
            node.DrawDetail(canvas, plate, 1, plate);
        }

        /// <summary>
        /// 一个构件的增(1)、改(2)、删(3)：已布置的节点成为修改
        /// </summary>
        void Edit(int type, object member, int edit)
        {
            Dispatcher.BeginInvoke(new Action(Redraw));
            if (!Placed) return;
            int id = member is CSimDetailPlate_Rev plate ? plate.Id : ((CSimDetailWall_Rev)member).Id;
            CorrectSlabEdgeDetails.Change = new CSimDetailChange_Rev
            {
                DetailId = node.DetailId,
                IfAdd = edit == 1 ? type : 0,
                IfChange = edit == 2 ? type : 0,
                ChangeId = id,
                Ifdelete = edit == 3 ? type : 0,
                DeleteId = id,
                NewOverhangPlate = member as CSimDetailPlate_Rev,
                NewConcTurnup = type == 2 ? member as CSimDetailWall_Rev : null,
                NewConcHanger = type == 3 ? member as CSimDetailWall_Rev : null,
            };
            Dispatcher.BeginInvoke(new Action(Close));
        }

        private void Place_Click(object sender, RoutedEventArgs e)
        {
            DrawSlabEdgeDetail.Detail = node;
            Close();
        }

        private void Delete_Click(object sender, RoutedEventArgs e)
        {
            if (!Placed) return;
            CorrectSlabEdgeDetails.Change = new CSimDetailChange_Rev { DetailId = node.DetailId, BeDelete = true };
            Close();
        }
    }
}
