/*
 * Holds the settings and the bar registry of one model: floor heights, run parameters (population
 * size, generation count, mutation and crossover probabilities), objective weights, allowed floor
 * types and the building. Each value is read and written through an overloaded method pair. The
 * one-argument form stores the value and the zero-argument form returns it. Lists and arrays are
 * stored and returned by reference, not copied. The constructor wires a background worker whose
 * completion and progress become string and integer report events, then fills the choice lists
 * before the defaults. Live bars sit in a hashtable keyed by guid, and removed bars move to a
 * second table so they can be restored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace SODModel
{
    public class SODModelData
    {
        #region parameters
        /// <summary>
        /// Sorted choice lists mapping a numeric key to its display label; initializeList fills
        /// them once, and as public fields callers may edit or replace them.
        /// </summary>
        public SortedList<int, string> RoomSizeList, FlexibilityList, StoreysList,
                                       ColumnRowsList, AllPossibleFloorTypesList;
        int room_height_;

        int construt_height_;

        int flexibility_height_;

        uint nof_generations_;

        uint population_size_;

        double mutation_probability_;

        double crossover_probability_;
        List<int> model_pssbl_primary_directions_;

        /// <summary>
        /// Defaults to 1; the two weight arrays start with seven and five entries, each set to 1.
        /// </summary>
        int objectiveOption;
        double[] tEkologischeQualitaetWeights;
        double[] userDefinedMassWeights;

        /// <summary>
        /// Both tables key a bar by its guid boxed as ValueType; Hashtable compares boxed Guids by
        /// value, so a separately boxed copy of the same Guid still finds the entry.
        /// </summary>
        Hashtable sodBars;
        Hashtable removedSodBars;
        SODBuilding sodBuilding;
        List<int> pssFloorTypes;
        bool isProppedConstruction;
        bool isDataReady;
        BackgroundWorker backgroundWorker;
        #endregion
        #region getters
        /// <summary>
        /// Stores the caller's list itself, so later changes the caller makes to it show up here
        /// too.
        /// </summary>
        public void ModelPossiblePrimaryDirections(List<int> values)
        {
            model_pssbl_primary_directions_ = values;
        }

        public List<int> ModelPossiblePrimaryDirections()
        {
            return model_pssbl_primary_directions_;
        }
        public void RoomHeight(int val)
        {
            room_height_ = val;
        }

        public int RoomHeight()
        {
            return room_height_;
        }

        /// <summary>
        /// Sums the three height parts; with the defaults this is 300 + 600 + 2750 = 3650.
        /// </summary>
        public int TotalFloorHeight()
        {
            return flexibility_height_ + construt_height_ + room_height_;
        }
        public void ConstrutHeight(int val)
        {
            construt_height_ = val;
        }

        public int ConstrutHeight()
        {
            return construt_height_;
        }
        public void FlexibilityHeight(int val)
        {
            flexibility_height_ = val;
        }

        public int FlexibilityHeight()
        {
            return flexibility_height_;
        }

        public void NofGenerations(uint val)
        {
            nof_generations_ = val;
        }

        public uint NofGenerations()
        {
            return nof_generations_;
        }

        public void PopulationSize(uint val)
        {
            population_size_ = val;
        }

        public uint PopulationSize()
        {
            return population_size_;
        }

        public void MutationProbability(double val)
        {
            mutation_probability_ = val;
        }

        public double MutationProbability()
        {
            return mutation_probability_;
        }

        public void CrossoverProbability(double val)
        {
            crossover_probability_ = val;
        }

        public double CrossoverProbability()
        {
            return crossover_probability_;
        }
        public void ObjectiveOption(int val)
        {
            objectiveOption = val;
        }

        public int ObjectiveOption()
        {
            return objectiveOption;
        }
        public void TEkologischeQualitaetWeights(double[] val)
        {
            tEkologischeQualitaetWeights = val;
        }

        public double[] TEkologischeQualitaetWeights()
        {
            return tEkologischeQualitaetWeights;
        }

        public void UserDefinedMassWeights(double[] val)
        {
            userDefinedMassWeights = val;
        }

        public double[] UserDefinedMassWeights()
        {
            return userDefinedMassWeights;
        }
        #endregion

        public SODModelData()
        {
            objectiveOption = 1;
            tEkologischeQualitaetWeights = new double[] { 1, 1, 1, 1, 1, 1, 1 };
            userDefinedMassWeights = new double[] { 1, 1, 1, 1, 1 };

            sodBars = new Hashtable();
            removedSodBars = new Hashtable();
            backgroundWorker = new BackgroundWorker();
            backgroundWorker.WorkerReportsProgress = true;
            backgroundWorker.WorkerSupportsCancellation = true;
            // The worker allows progress reports and cancellation; its three events route to
            // mainLoop and the two handlers below.
            backgroundWorker.DoWork += new DoWorkEventHandler(mainLoop);
            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);
            backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(backgroundWorker_ProgressChanged);

            // Lists are filled before defaults, and the default building receives a reference to
            // this object while the constructor is still running.
            initializeList();
            initializeDefaults();
        }

        /// <summary>
        /// Regenerates the bar's guid until no stored bar uses it, so the bar passed in may come
        /// back with a changed guid.
        /// </summary>
        public bool AddBar(SODBar sodBar)
        {
            while (sodBars.ContainsKey(sodBar.guid))
            {
                sodBar.guid = Guid.NewGuid();
            }
            sodBars.Add(sodBar.guid, sodBar);

            // Hashtable.Add throws on a duplicate key rather than returning, so reaching this
            // point means the bar is stored and the result is true.
            if (sodBars.ContainsKey(sodBar.guid))
                return true;
            else return false;
        }

        /// <summary>
        /// Moves the entry to removedSodBars first; for an unknown guid the indexer yields null, so
        /// null is stored. A second removal of the same guid without an undo between makes
        /// removedSodBars.Add throw ArgumentException.
        /// </summary>
        public bool RemoveBar(ValueType guid)
        {
            removedSodBars.Add(guid, sodBars[guid]);
            sodBars.Remove(guid);

            if (sodBars.ContainsKey(guid))
                removedSodBars.Remove(guid);

            return (!sodBars.ContainsKey(guid));
        }

        /// <summary>
        /// Does nothing when the guid is not in removedSodBars; the result only reports whether the
        /// guid is live afterwards.
        /// </summary>
        public bool UndoRemoveBar(ValueType guid)
        {
            if (removedSodBars.ContainsKey(guid))
            {
                // Throws ArgumentException if a bar with this guid was added again after the
                // removal.
                sodBars.Add(guid, removedSodBars[guid]);
                removedSodBars.Remove(guid);
            }
            return sodBars.ContainsKey(guid);
        }

        /// <summary>
        /// Returns null when no bar has the guid, since the Hashtable indexer yields null for a
        /// missing key and casting null succeeds.
        /// </summary>
        public SODBar SodBarWithGuid(ValueType guid)
        {
            return (SODBar)sodBars[guid];
        }

        /// <summary>
        /// Returns the live table, not a copy, so changes made through it bypass AddBar's guid
        /// check.
        /// </summary>
        public Hashtable SodBars()
        {
            return sodBars;
        }

        public void SodBuilding(SODBuilding building)
        {
            sodBuilding = building;
        }

        public SODBuilding SodBuilding()
        {
            return sodBuilding;
        }
        public void PossibleFloorTypes(List<int> values)
        {
            pssFloorTypes = values;
        }

        public List<int> PossibleFloorTypes()
        {
            return pssFloorTypes;
        }

        public void IsProppedConstruction(bool value)
        {
            isProppedConstruction = value;
        }

        public bool IsProppedConstruction()
        {
            return isProppedConstruction;
        }

        public void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            // Cancelled and Error are checked before Result because reading Result on a cancelled
            // or failed run throws.
            if (e.Cancelled)
            {

                raise_OnReportStringEvent("Cancelled");
            }
            else if (e.Error != null)
            {
                string msg = String.Concat("Exception: ", e.Error.Message);

                raise_OnReportStringEvent(msg);

            }
            else
            {
                // The cast assumes the worker's result is a string or null; any other type throws
                // InvalidCastException here.
                string result = (string)e.Result;

                raise_OnReportStringEvent(result);
            }
        }

        public void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Passes the worker's percentage on unchanged as the integer report.
            int progress = e.ProgressPercentage;

            raise_OnReportIntEvent(progress);
        }
        public void mainLoop(object sender, DoWorkEventArgs e)
        {
        }

        #region private region
        private void initializeList()
        {
            // Default room height 2750 is the middle RoomSizeList key, and default flexibility
            // height 300 is the FlexibilityList key labelled high.
            RoomSizeList = new SortedList<int, string>();
            RoomSizeList.Add(2500, "0~50m^2");
            RoomSizeList.Add(2750, "50~100m^2");
            RoomSizeList.Add(3000, "100~400m^2");

            FlexibilityList = new SortedList<int, string>();
            FlexibilityList.Add(100, "low");
            FlexibilityList.Add(200, "medium");
            FlexibilityList.Add(300, "high");

            StoreysList = new SortedList<int, string>();
            StoreysList.Add(1, "1");
            StoreysList.Add(2, "2");
            StoreysList.Add(3, "3");
            StoreysList.Add(4, "4");
            StoreysList.Add(5, "5");
            StoreysList.Add(6, "6");
            StoreysList.Add(7, "7");

            ColumnRowsList = new SortedList<int, string>();
            ColumnRowsList.Add(0, "0");
            ColumnRowsList.Add(1, "1");
            ColumnRowsList.Add(2, "2");


            AllPossibleFloorTypesList = new SortedList<int, string>();
            AllPossibleFloorTypesList.Add(0, "Cofraplus"); 
            AllPossibleFloorTypesList.Add(1, "Holorib");
            AllPossibleFloorTypesList.Add(2, "TOPFloor");

            // All three floor types, keys 0 to 2 of AllPossibleFloorTypesList, start as allowed,
            // and propped construction starts on.
            pssFloorTypes = new List<int>();
            pssFloorTypes.Add(0);
            pssFloorTypes.Add(1);
            pssFloorTypes.Add(2);

            isProppedConstruction = true;
        }
        private void initializeDefaults()
        {
            population_size_ = 1200;
            nof_generations_ = 2000;
            mutation_probability_ = 0.05;
            crossover_probability_ = 0.95;
            construt_height_ = 600;
            flexibility_height_ = 300;
            room_height_ = 2750;

            // Replaces any building set earlier with a new empty one that points back at this
            // model.
            sodBuilding = new SODBuilding(this);
        }
        #endregion
        private event reportStringEvent OnReportStringEvent;
        private event reportIntEvent OnReportIntEvent;

        private event GenerationHandler nextGeneration;

        private void raise_OnReportStringEvent(string value)
        {
            // Copies the delegate to a local first, so an unsubscribe on another thread between
            // the null check and the call cannot leave it null; with no subscriber the report is
            // dropped.
            reportStringEvent handler = OnReportStringEvent;
            if (handler != null)
                handler(value);
        }

        private void raise_OnReportIntEvent(int value)
        {
            // Same local-copy pattern as the string report.
            reportIntEvent handler = OnReportIntEvent;
            if (handler != null)
                handler(value);
        }

        private void raise_nextGeneration()
        {
            GenerationHandler handler = nextGeneration;
            if (handler != null)
                handler();
        }
    }
}
