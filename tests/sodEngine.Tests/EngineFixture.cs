/*
 * Shared helpers for the engine tests. Load and Run start SgCalculator's asynchronous database
 * load or search, subscribe to its events, and block the test thread on a ManualResetEventSlim
 * until the completed event arrives, returning its arguments. Loaded chains a successful load with
 * the same active-list choices every search test relies on. Model, Bar and Building assemble the
 * SODModel objects a search takes, in the order the model needs: bars are added to the model and
 * the building, and then the building is set on the model.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using SgEngine;
using SODModel;
using Xunit;

namespace sodEngine.Tests
{
    /// <summary>
    /// Loads the shipped Database.txt through DatabaseAsync, as the window does on Loaded, and
    /// chooses the active lists the window's run code chooses.
    /// </summary>
    static class Engine
    {
        /// <summary>
        /// Database.txt is looked for in a data folder beside the test assembly's output, not in
        /// the working directory.
        /// </summary>
        public static readonly string DataFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");

        public static DatabaseCompletedEventArgs Load(SgCalculator calculator, string path, List<int> progress = null)
        {
            DatabaseCompletedEventArgs completed = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            // Progress events are raised off the test thread, so the list is locked here and
            // wherever a test reads it.
            calculator.DatabaseProgressChangedEvent += (s, e) => { if (progress != null) lock (progress) progress.Add(e.ProgressPercentage); };
            // These handlers stay subscribed after Load returns. On a reused calculator they also
            // run on later loads, but they only touch this call's finished locals.
            calculator.DatabaseCompletedEvent += (s, e) => { completed = e; done.Set(); };
            // The second argument is the folder that holds the database file.
            calculator.DatabaseAsync(path, Path.GetDirectoryName(path));
            // If the completed event does not arrive within 20 seconds, the assert fails instead
            // of hanging the test run.
            Assert.True(done.Wait(20000));
            return completed;
        }

        public static SgCalculator Loaded()
        {
            SgCalculator calculator = new SgCalculator();
            Assert.True(Load(calculator, Path.Combine(DataFolder, "Database.txt")).IsDatabaseReady);
            calculator.BuildActivePrimaryGirderProfileList(true, true, true, true);
            calculator.BuildActiveSecondaryGirderProfileList(true, true, false, false);
            calculator.BuildActiveColumnProfileList(false, true, true, false);
            // Only grades 235 and 355 are active, which SearchTests checks against every outer
            // column's grade.
            calculator.BuildActiveSteelGradeList(new List<double> { 235, 355 });
            return calculator;
        }

        /// <summary>
        /// A bar as PrepareMarkedSODBuildingForOptimization makes it: mm, zones from 0 to the width.
        /// </summary>
        public static SODBar Bar(double length, double width, int storeys, List<int> spacings, params ColumnZone[] inner)
        {
            SODBar bar = new SODBar(new Rectangle(length, width), Guid.NewGuid());
            bar.SelectedColumnSpacing(spacings);
            bar.No_of_stories(storeys);
            // The first zone (0,0) and the last zone (width,width) mark the two edges, and inner
            // zones sit between them. For example, width 12000 with inner (5000,7000) gives
            // [(0,0),(5000,7000),(12000,12000)].
            List<ColumnZone> zones = new List<ColumnZone> { ColumnZone.NewColumnZone(0, 0) };
            zones.AddRange(inner);
            zones.Add(ColumnZone.NewColumnZone(width, width));
            bar.ColumnZones(zones);
            return bar;
        }

        public static SODBuilding Building(SODModelData model, params SODBar[] bars)
        {
            SODBuilding building = new SODBuilding(model);
            foreach (SODBar bar in bars)
            {
                model.AddBar(bar);
                building.AddSodBar(bar);
            }
            model.SodBuilding(building);
            return building;
        }

        public static SODModelData Model(uint population, uint generations)
        {
            SODModelData model = new SODModelData();
            model.PopulationSize(population);
            model.NofGenerations(generations);
            return model;
        }

        /// <summary>
        /// Runs SgCalculateAsync to its completed event; progress collects the progress events.
        /// </summary>
        public static SgCalculateCompletedEventArgs Run(SgCalculator calculator, SODBuilding building, List<SgCalculateProgressChangedEventArgs> progress = null, Action whileRunning = null)
        {
            SgCalculateCompletedEventArgs completed = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            SgProgressChangedEventHandler onProgress = (s, e) => { if (progress != null) lock (progress) progress.Add((SgCalculateProgressChangedEventArgs)e); };
            SgCalculateCompletedEventHandler onCompleted = (s, e) => { completed = e; done.Set(); };
            calculator.SgProgressChangedEvent += onProgress;
            calculator.SgCalculateCompletedEvent += onCompleted;
            calculator.SgCalculateAsync(building);
            // whileRunning runs on the test thread after the search has started and before the
            // wait, so a test can cancel the run or try a second start while the first is busy.
            if (whileRunning != null) whileRunning();
            Assert.True(done.Wait(120000));
            // Only the completed handler is removed, so a later Run on the same calculator cannot
            // set this call's completed or done. The progress handler stays subscribed.
            calculator.SgCalculateCompletedEvent -= onCompleted;
            return completed;
        }
    }
}
