/*
 * Checks loading of the profile database through the Engine fixture. It covers a successful load
 * of the shipped Database.txt with progress reaching 100 and working name lookups, and the errors
 * reported for a missing or malformed file. It also covers the active column and girder lists, and
 * that Dispose lets the loaded tables be garbage-collected. Each test makes its own SgCalculator,
 * and Engine.Load blocks on the completed event of the asynchronous load before anything is
 * checked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using SgEngine;
using Xunit;

namespace sodEngine.Tests
{
    public class DatabaseTests
    {
        [Fact]
        public void ShippedFileLoadsAndAnswersLookUps()
        {
            SgCalculator calculator = new SgCalculator();
            var progress = new List<int>();
            DatabaseCompletedEventArgs completed = Engine.Load(calculator, Path.Combine(Engine.DataFolder, "Database.txt"), progress);
            Assert.Null(completed.Error);
            Assert.True(completed.IsDatabaseReady);
            // The thread pool may run the last progress post after the completed one.
            Assert.True(SpinWait.SpinUntil(() => { lock (progress) return progress.Contains(100); }, 10000));
            // Only after a successful load do the lookups below answer: a known name gives the
            // stored section data.
            ProfGeom ipe = calculator.AllProfGeomByName("IPE 300");
            Assert.Equal(300, ipe.h);
            Assert.Equal(0.0422, ipe.G, 6);
            Assert.Equal(1160, ipe.Um, 6);
            // An unknown name does not throw or give null; it gives a profile whose h is negative,
            // which is how every test here detects absence.
            Assert.True(calculator.AllProfGeomByName("IPE 301").h < 0);
            Assert.Equal(2400, calculator.TopfloorType_b());
        }

        [Fact]
        public void MissingOrMalformedFileEndsInAnError()
        {
            SgCalculator calculator = new SgCalculator();
            // The file name is a fresh Guid in the temp folder, so it cannot exist.
            DatabaseCompletedEventArgs missing = Engine.Load(calculator, Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt"));
            Assert.IsType<FileNotFoundException>(missing.Error);
            // The test expects reading IsDatabaseReady to rethrow the stored error wrapped in
            // TargetInvocationException rather than return false.
            Assert.Throws<TargetInvocationException>(() => missing.IsDatabaseReady);

            string bad = Path.GetTempFileName();
            File.WriteAllLines(bad, new[] { "SECTION IPE 300 300 150 10.7 7.1 42.2", "TOPFLOORB 2400" });
            DatabaseCompletedEventArgs malformed = Engine.Load(calculator, bad);
            Assert.IsType<FormatException>(malformed.Error);
            Assert.Contains("line 1", malformed.Error.Message);
            // Adding a further value to the same line still does not make it a valid line, so this
            // load must fail too.
            File.WriteAllLines(bad, new[] { "SECTION IPE 300 300 150 10.7 7.1 42.2 1.16" });
            Assert.IsType<FormatException>(Engine.Load(calculator, bad).Error);
            File.Delete(bad);
            // The same calculator went through three failed loads, and none of them left IPE 300
            // behind.
            Assert.True(calculator.AllProfGeomByName("IPE 300").h < 0);
        }

        [Fact]
        public void ActiveListsHoldTheChosenFamilies()
        {
            SgCalculator calculator = Engine.Loaded();
            // This call replaces the column list that Engine.Loaded built. With these flags HEA
            // and HEM sections are in the column list and HEB is not.
            calculator.BuildActiveColumnProfileList(false, true, false, true);
            Assert.Equal(190, calculator.ColumnProfGeomByName("HEA 200").h);
            Assert.Equal(220, calculator.ColumnProfGeomByName("HEM 200").h);
            Assert.True(calculator.ColumnProfGeomByName("HEB 200").h < 0);
            // Engine.Loaded built the secondary girder list with its last two flags false, so HEB
            // 200 is absent there but present in the all-true primary list.
            Assert.True(calculator.SecondaryGirderProfGeomByName("HEB 200").h < 0);
            Assert.Equal(200, calculator.PrimaryGirderProfGeomByName("HEB 200").h);
        }

        /// <summary>
        /// NoInlining keeps the calculator local in its own frame, so nothing in the calling test
        /// still roots it when the collections run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static WeakReference LoadedAndDisposed()
        {
            SgCalculator calculator = Engine.Loaded();
            // The non-public Tables method is called by reflection, and only a weak reference to
            // its result is kept, so the test can see whether it is still reachable.
            WeakReference tables = new WeakReference(typeof(SgCalculator).GetMethod("Tables", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(calculator, null));
            Assert.True(tables.IsAlive);
            calculator.Dispose();
            return tables;
        }

        [Fact]
        public void DisposeFreesTheLoadedTables()
        {
            WeakReference tables = LoadedAndDisposed();
            // The second collection reclaims objects whose finalizers ran during
            // WaitForPendingFinalizers.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
            Assert.False(tables.IsAlive);
        }
    }
}
