// Stand-in for the native SDK's managed root module: the memory manager and its transactions,
// which own the wrappers created while a transaction is open.
namespace QUALENIX.Kernel.TD_RootIntegrated {
using System;
using System.Collections.Generic;

public class MemoryManager {
  private static MemoryManager manager = new MemoryManager();
  private Stack<MemoryTransaction> transactions = new Stack<MemoryTransaction>();

  public static MemoryManager GetMemoryManager() {
    return manager;
  }

  /// <summary>The innermost open transaction, or null when none is open.</summary>
  public MemoryTransaction GetCurrentTransaction() {
    return transactions.Count > 0 ? transactions.Peek() : null;
  }

  public MemoryTransaction StartTransaction() {
    MemoryTransaction transaction = new MemoryTransaction();
    transactions.Push(transaction);
    return transaction;
  }

  /// <summary>
  /// Closes the innermost transaction (transactions nest) and disposes every wrapper it owns.
  /// </summary>
  public void StopTransaction(MemoryTransaction transaction) {
    transactions.Pop();
    transaction.DisposeObjects();
  }
}

public class MemoryTransaction {
  private List<IDisposable> objects = new List<IDisposable>();

  public void AddObject(IDisposable obj) {
    objects.Add(obj);
  }

  /// <summary>Disposes the owned wrappers, last added first.</summary>
  internal void DisposeObjects() {
    for (int i = objects.Count - 1; i >= 0; i--)
      objects[i]?.Dispose();
    objects.Clear();
  }
}

}
