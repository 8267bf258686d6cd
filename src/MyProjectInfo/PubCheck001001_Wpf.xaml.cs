/*
 * A WPF window that lists check results and lets a row click trigger Revit-side work. The
 * constructor creates the external event around a CheckInfoExecuteEvent handler, and fills
 * checkInf from errorInfo before binding the grid to Ignor_Info. A click stores the selected entry
 * on the handler and raises the event, so the handler runs later when Revit processes it.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using System.IO;
using System.Windows.Forms;
using MyProjectInfo;
using System.Windows.Media.Animation;



namespace MyProjectInfo
{
   public partial class PubCheck001001_Wpf:System.Windows.Window
    {

       
        CheckInfoExecuteEvent checkInfoEvent =null;
        ExternalEvent eventHandler =null;
        CheckInfo001 checkInf = new CheckInfo001();
        
        Autodesk.Revit.DB.Document doc;
        UIApplication UIAPP;
        public PubCheck001001_Wpf(List<ErrorOrWarningInfo> errorInfo,string Title,Autodesk.Revit.DB.Document Doc)
        {
            this.InitializeComponent();
            checkInfoEvent = new CheckInfoExecuteEvent();
            eventHandler = ExternalEvent.Create(checkInfoEvent);

            doc = Doc;
            
            
            this.Name = "BIMI_Error_Decri";

            checkInf.GetIngor_Info(errorInfo);
            this.MainGrid.DataContext = checkInf.Ignor_Info;

            this.Title = Title;
            
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
           
        }

        private void ErrordataGrid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {

             // SelectedIndex is -1 when no row is selected, for example after clicking an empty
             // area.
             int index= ErrordataGrid.SelectedIndex;
             if (index == -1)
                 return;
            

            // The grid index is used directly into Ignor_Info, which relies on the rows appearing
            // in the list's order.
            checkInfoEvent.cur_Info = this.checkInf.Ignor_Info[index];



            // Raise only queues the request; a later click before Revit runs the handler replaces
            // cur_Info.
            eventHandler.Raise();
        }

        


    }
}
