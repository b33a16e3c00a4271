using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using SODModel;

namespace SgEngine
{
  public unsafe partial class SgCalculator : Component
  {
    private SendOrPostCallback onSgProgressReportDelegate;
    private SendOrPostCallback onSgCompletedDelegate;
    private SendOrPostCallback onDatabaseProgressReportDelegate;
    private SendOrPostCallback onDatabaseCompletedDelegate;

    private HybridDictionary userStateToLifetime;
    private ValueType databaseTask;
    private ValueType optimizationTask;

    private Container components;

    private SgDatabase* database;
    private GACustomOperation* gaOperation;
    private uint nofCalculators;
    private ValueType isDatabaseReady;
    private string dataFolderPath;
    private GAMaster* gaMaster;

    public event SgProgressChangedEventHandler SgProgressChangedEvent;
    public event SgCalculateCompletedEventHandler SgCalculateCompletedEvent;
    public event DatabaseProgressChangedEventHandler DatabaseProgressChangedEvent;
    public event DatabaseCompletedEventHandler DatabaseCompletedEvent;

    private delegate void DatabaseWorkerEventHandler(string databasePath, AsyncOperation asyncOp);
    private delegate void SgWorkerEventHandler(SODBuilding building, AsyncOperation asyncOp);

    public SgCalculator()
    {
      userStateToLifetime = new HybridDictionary();
      databaseTask = Guid.NewGuid();
      optimizationTask = Guid.NewGuid();
      database = null;
      gaOperation = null;
      nofCalculators = 0;
      isDatabaseReady = false;
      gaMaster = null;

      // Forces US culture on the constructing thread so number formatting and parsing use a dot as
      // the decimal point.
      Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
      InitializeComponent();
      InitializeDelegates();
      // Default data folder until DatabaseAsync supplies one.
      dataFolderPath = "C:\\";
    }

    private void ReleaseNativeResources()
    {
      if (database != null)
      {
        SgDatabase* db = database;
        Module1.DestroySgDatabaseContents(db);
        // The size passed to delete must match the native object's size: 8 for the database and
        // 192 for the master.
        Module1.delete(db, 8UL);
      }
      if (gaMaster != null)
      {
        GAMaster* master = gaMaster;
        Module1.DestroyGaMaster(master);
        Module1.delete(master, 192UL);
      }
    }

    public virtual void SgCalculateAsync(SODBuilding building)
    {
      // Every run uses the same fixed task id, so only one optimisation can be active at a time;
      // starting another before it finishes throws.
      AsyncOperation asyncOp = AsyncOperationManager.CreateOperation(optimizationTask);
      lock (userStateToLifetime.SyncRoot)
      {
        if (userStateToLifetime.Contains(optimizationTask))
        {
          throw new ArgumentException("Task ID parameter must be unique", "taskId");
        }
        userStateToLifetime[optimizationTask] = asyncOp;
      }
      new SgWorkerEventHandler(SgCalculateWorker).BeginInvoke(building, asyncOp, null, null);
    }

    public virtual void SgCalculateAsyncRunNext(SODBuilding building)
    {
      AsyncOperation asyncOp = AsyncOperationManager.CreateOperation(optimizationTask);
      lock (userStateToLifetime.SyncRoot)
      {
        if (userStateToLifetime.Contains(optimizationTask))
        {
          throw new ArgumentException("Task ID parameter must be unique", "taskId");
        }
        userStateToLifetime[optimizationTask] = asyncOp;
      }
      new SgWorkerEventHandler(SgCalculateWorker).BeginInvoke(building, asyncOp, null, null);
    }

    public void CancelAsync()
    {
      // Cancelling works only by removing the task entry; the worker sees a missing entry as
      // cancelled.
      if (userStateToLifetime[optimizationTask] is AsyncOperation)
      {
        lock (userStateToLifetime.SyncRoot)
        {
          userStateToLifetime.Remove(optimizationTask);
        }
      }
    }

    /// <summary>
    /// Has the same effect as CancelAsync and keeps no resume state.
    /// </summary>
    public void PauseAsync()
    {
      if (userStateToLifetime[optimizationTask] is AsyncOperation)
      {
        lock (userStateToLifetime.SyncRoot)
        {
          userStateToLifetime.Remove(optimizationTask);
        }
      }
    }

    public virtual void DatabaseAsync(string databasePath, string folderPath)
    {
      AsyncOperation asyncOp = AsyncOperationManager.CreateOperation(databaseTask);
      lock (userStateToLifetime.SyncRoot)
      {
        if (userStateToLifetime.Contains(databaseTask))
        {
          throw new ArgumentException("Task ID parameter must be unique", "taskId");
        }
        userStateToLifetime[databaseTask] = asyncOp;
      }
      // The folder is set after the duplicate check, so a rejected call leaves it unchanged.
      dataFolderPath = folderPath;
      new DatabaseWorkerEventHandler(DatabaseWorker).BeginInvoke(databasePath, asyncOp, null, null);
    }

    public void DatabaseCancelAsync()
    {
      if (userStateToLifetime[databaseTask] is AsyncOperation)
      {
        lock (userStateToLifetime.SyncRoot)
        {
          userStateToLifetime.Remove(databaseTask);
        }
      }
    }

    public double TopfloorType_b()
    {
      return Module1.TopfloorTypeB;
    }

    public void BuildActiveColumnProfileList(bool hasIPE, bool hasHEA, bool hasHEB, bool hasHEM)
    {
      // Each profile list build passes the value behind the pointer from Decoder, read as a 64-bit
      // integer.
      Module1.BuildActiveColumnProfiles(*(long*)Decoder(), hasIPE, hasHEA, hasHEB, hasHEM);
    }

    public void BuildActivePrimaryGirderProfileList(bool hasIPE, bool hasHEA, bool hasHEB, bool hasHEM)
    {
      Module1.BuildActivePrimaryGirderProfiles(*(long*)Decoder(), hasIPE, hasHEA, hasHEB, hasHEM);
    }

    public void BuildActiveSecondaryGirderProfileList(bool hasIPE, bool hasHEA, bool hasHEB, bool hasHEM)
    {
      Module1.BuildActiveSecondaryGirderProfiles(*(long*)Decoder(), hasIPE, hasHEA, hasHEB, hasHEM);
    }

    protected virtual void InitializeDelegates()
    {
      onSgProgressReportDelegate = new SendOrPostCallback(ReportSgProgress);
      onSgCompletedDelegate = new SendOrPostCallback(SgCalculateCompleted);
      onDatabaseProgressReportDelegate = new SendOrPostCallback(ReportDatabaseProgress);
      onDatabaseCompletedDelegate = new SendOrPostCallback(DatabaseCompleted);
    }

    protected void OnProgressChanged(object s, ProgressChangedEventArgs e)
    {
      SgProgressChangedEventHandler handler = SgProgressChangedEvent;
      if (handler != null)
        handler(s, e);
    }

    protected void OnDatabaseProgressChanged(object s, ProgressChangedEventArgs e)
    {
      DatabaseProgressChangedEventHandler handler = DatabaseProgressChangedEvent;
      if (handler != null)
        handler(s, e);
    }

    private void InitializeComponent()
    {
      components = new Container();
    }

    private void SgCalculateCompleted(object operationState)
    {
      OnSgCalculateCompleted(operationState as SgCalculateCompletedEventArgs);
    }

    private void ReportSgProgress(object state)
    {
      OnProgressChanged(this, state as ProgressChangedEventArgs);
    }

    private void OnSgCalculateCompleted(SgCalculateCompletedEventArgs e)
    {
      SgCalculateCompletedEventHandler handler = SgCalculateCompletedEvent;
      if (handler != null)
        handler(this, e);
    }

    private void SgCompletionMethod(SgBuildingResult[] buildingResults, Exception exception, bool canceled, AsyncOperation asyncOp)
    {
      // A cancelled task has already had its entry removed, so it is removed here only when it was
      // not cancelled.
      if (!canceled)
      {
        lock (userStateToLifetime.SyncRoot)
        {
          userStateToLifetime.Remove(asyncOp.UserSuppliedState);
        }
      }
      SgCalculateCompletedEventArgs e = new SgCalculateCompletedEventArgs(buildingResults, exception, canceled, asyncOp.UserSuppliedState);
      // PostOperationCompleted ends the AsyncOperation; after this it can post nothing more.
      asyncOp.PostOperationCompleted(onSgCompletedDelegate, e);
    }

    private bool TaskCanceled(object taskId)
    {
      // A missing entry also counts as cancelled, since the dictionary indexer returns null for
      // unknown keys.
      return userStateToLifetime[taskId] == null;
    }

    private void SgCalculateWorker(SODBuilding building, AsyncOperation asyncOp)
    {
      SgBuildingResult[] buildingResults = null;
      Exception e = null;
      if (!TaskCanceled(asyncOp.UserSuppliedState))
      {
        try
        {
          buildingResults = FindOptimizedStructures(building, asyncOp);
        }
        catch (Exception ex)
        {
          e = ex;
        }
      }
      // Cancellation is checked again after the search so a cancel made during the run is reported
      // as cancelled.
      SgCompletionMethod(buildingResults, e, TaskCanceled(asyncOp.UserSuppliedState), asyncOp);
    }

    private void DatabaseCompleted(object operationState)
    {
      OnDatabaseCompleted(operationState as DatabaseCompletedEventArgs);
    }

    private void ReportDatabaseProgress(object state)
    {
      OnDatabaseProgressChanged(this, state as ProgressChangedEventArgs);
    }

    private void OnDatabaseCompleted(DatabaseCompletedEventArgs e)
    {
      DatabaseCompletedEventHandler handler = DatabaseCompletedEvent;
      if (handler != null)
        handler(this, e);
    }

    private void DatabaseCompletionMethod(bool isReady, Exception exception, bool canceled, AsyncOperation asyncOp)
    {
      if (!canceled)
      {
        lock (userStateToLifetime.SyncRoot)
        {
          userStateToLifetime.Remove(asyncOp.UserSuppliedState);
        }
      }
      DatabaseCompletedEventArgs e = new DatabaseCompletedEventArgs(isReady, exception, canceled, asyncOp.UserSuppliedState);
      asyncOp.PostOperationCompleted(onDatabaseCompletedDelegate, e);
    }

    protected override void Dispose(bool disposing)
    {
      try
      {
        if (disposing && components != null)
        {
          components.Dispose();
        }
        // Native memory is freed whether or not disposing is true, because the finalizer path
        // needs it too.
        ReleaseNativeResources();
      }
      finally
      {
        base.Dispose(disposing);
      }
    }
  }

  public class SgCalculateCompletedEventArgs : AsyncCompletedEventArgs
  {
    private SgBuildingResult[] results;

    public SgCalculateCompletedEventArgs(SgBuildingResult[] individuals, Exception e, bool canceled, object state)
      : base(e, canceled, state)
    {
      results = individuals;
    }

    public SgBuildingResult[] Results
    {
      get
      {
        // Throws the stored exception, or an exception if the run was cancelled, before returning
        // any results.
        RaiseExceptionIfNecessary();
        return results;
      }
    }
  }

  public class SgCalculateProgressChangedEventArgs : ProgressChangedEventArgs
  {
    private SgBuildingResult[] solutions;

    public SgCalculateProgressChangedEventArgs(SgBuildingResult[] individuals, int progressPercentage, object userToken)
      : base(progressPercentage, userToken)
    {
      solutions = individuals;
    }

    public SgBuildingResult[] Solutions
    {
      get { return solutions; }
    }
  }

  public class DatabaseCompletedEventArgs : AsyncCompletedEventArgs
  {
    private bool isDatabaseReady;

    public DatabaseCompletedEventArgs(bool isReady, Exception e, bool canceled, object state)
      : base(e, canceled, state)
    {
      isDatabaseReady = isReady;
    }

    public bool IsDatabaseReady
    {
      get
      {
        // Throws just like Results when the operation failed or was cancelled.
        RaiseExceptionIfNecessary();
        return isDatabaseReady;
      }
    }
  }

  public class DatabaseProgressChangedEventArgs : ProgressChangedEventArgs
  {
    private string databaseFilepath;

    public DatabaseProgressChangedEventArgs(string datapath, int progressPercentage, object userToken)
      : base(progressPercentage, userToken)
    {
      databaseFilepath = datapath;
    }

    public string DatabaseFilepath
    {
      get { return databaseFilepath; }
    }
  }
}
