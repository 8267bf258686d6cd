/*
 * Holds the settings for one floor's beam plot as a bindable row. Each property setter stores its
 * value and then raises PropertyChanged with that property's own name, so a bound view refreshes.
 * The two public fields, the list of floor numbers and the plan view, raise no notification, so
 * bindings do not see changes to them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Autodesk.Revit.DB;


namespace MyProjectInfo
{
    public class BeamPlotFloorInfo : INotifyPropertyChanged
    {
        /// <summary>
        /// Defaults: a new row is marked for drawing, with plot way 0 and scale 100; the string
        /// settings start as null.
        /// </summary>
        private bool ifDraw = true;
        private int index;
        private string modelId;
        private string baseLev;
        private int plotWay = 0;
        private int plotScale = 100;
        private string calFloor = null;

        private string plotName = null;


         
        /// <summary>
        /// These are public fields, not properties, so they can be filled or replaced without any
        /// PropertyChanged event.
        /// </summary>
        public List<int> CalFloorList = new List<int>();

        public ViewPlan theView = null; 

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IfDraw
        {         
            get { return ifDraw; }
            set 
            {
                 ifDraw = value;
                // The null check skips raising the event when no listener is subscribed; every
                // setter below repeats this pattern.
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("IfDraw"));
            }
        }
        
        public int Index
        {
            get { return index; }
            set 
            { 
                index = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("Index"));
            }
        }

        public string ModelId
        {
            get { return modelId; }
            set 
            {
                modelId = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("ModelId"));
            }
        }

        public string BaseLev
        {
            get { return baseLev; }
            set 
            { 
                baseLev = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("BaseLev"));
            }
        }
        public int PlotWay
        {
            get { return plotWay; }
            set 
            { 
                plotWay = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("PlotWay"));
            }
        }

        public int PlotScale
        {
            get { return plotScale; }
            set 
            { 
                plotScale = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("PlotScale"));
            }
        }

        public string CalFloor
        {
            get { return calFloor; }
            set 
            {
                calFloor = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("CalFloor"));
            }
        }

        public string PlotName
        {
            get { return plotName; }
            set
            {
                // Every "~" in the given name is stored as "^", so "A~B" reads back as "A^B"; the
                // event fires after the replacement.
                plotName = value.Replace("~","^");
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("PlotName"));
            }
        }
        
        
    }
}
