/*
 * Gives the export module objects from the main program, created on first use. Most getters create
 * an instance from an assembly name and a type name through Activator, cast it to the interface
 * the module expects, and keep it in a static field so later calls return the same object. The
 * container and the document manager come from the service locator instead. Every getter that
 * casts throws InvalidOperationException when the created object lacks the expected interface.
 * CreatePfrImporter is the one creation path that keeps nothing and builds a fresh instance on
 * every call.
 */
using CommonServiceLocator;
using Unity;
using DrasaVex.Client.Main.Export.Interfaces;
using DrasaVex.Client.Main.Export.Raw;
using DrasaVex.Client.Main.Module.Interface;
using System;

namespace DrasaVex.Client.Main.Export {
/// <summary>
/// Извлечение экземпляров объектов основной программы.
/// </summary>
internal static class ExternalRefs {
  /// <summary>
  /// Filled on the first read of Unity and reused afterwards; null means it has not been fetched
  /// yet.
  /// </summary>
  private static IUnityContainer fUnity;
  /// <summary>
  /// Each cached field stays null until its getter first succeeds. A failed cast leaves it null, so
  /// the next call tries to create the object again.
  /// </summary>
  private static IB2ReportLoader fCachedReportLoader;
  private static IB2CalcBaseFunctions fCachedCalcBaseFunctions;
  private static IStaticPfrImporter fCachedStaticPfrImporter;
  private static IExportImplementer fCachedStaticPfrExportDispatcher;
  private static IB2DocumentManager fCachedB2DocumentManager;

  public static IUnityContainer Unity {
    get {
      if (fUnity == null) {
        fUnity = ServiceLocator.Current.GetInstance<IUnityContainer>();
      }
      return fUnity;
    }
  }

  public static IB2ReportLoader GetReportLoader() {
    if (fCachedReportLoader == null) {
      // Activator loads the named assembly and calls the type's public parameterless constructor.
      // Unwrap turns the returned handle into the object, and the as-cast gives null instead of
      // throwing when the type does not implement the interface.
      var handle = Activator.CreateInstance("DrasaVex.Client.Main.Controller",
        "DrasaVex.Client.Main.Controller.StandartReport.StandartReportLoader");
      fCachedReportLoader = handle.Unwrap() as IB2ReportLoader;
      if (fCachedReportLoader == null) {
        throw new InvalidOperationException("Не удается получить интерфейс доступа к данным ячеек.");
      }
    }
    return fCachedReportLoader;
  }

  public static IB2CalcBaseFunctions GetMainCalcBaseFunctions() {
    if (fCachedCalcBaseFunctions == null) {
      var handle = Activator.CreateInstance("DrasaVex.Client.Main.Controller",
      "DrasaVex.Client.Main.Controller.Calculate.BaseFunctions.B2BaseFunctionsCaller");
      fCachedCalcBaseFunctions = handle.Unwrap() as IB2CalcBaseFunctions;
      if (fCachedCalcBaseFunctions == null) {
        throw new InvalidOperationException("Не удается получить интерфейс доступа к расчетному"
          + " функционалу основного шаблона.");
      }
    }
    return fCachedCalcBaseFunctions;
  }

  public static IStaticPfrImporter GetStaticPfrImporter() {
    if (fCachedStaticPfrImporter == null) {
      var handle = Activator.CreateInstance("DrasaVex.Client.Main.Pfr",
      "DrasaVex.Client.Main.Pfr.Import.PfrImporter");
      fCachedStaticPfrImporter = handle.Unwrap() as IStaticPfrImporter;
      if (fCachedStaticPfrImporter == null) {
        throw new InvalidOperationException("Не удается получить интерфейс доступа к функционалу"
          + " импорта документов персонифицированного учета.");
      }
    }
    return fCachedStaticPfrImporter;
  }

  /// <summary>
  /// Creates the same type as GetStaticPfrImporter but casts it to IPfrImporter and never caches
  /// it, so each caller receives its own instance.
  /// </summary>
  public static IPfrImporter CreatePfrImporter() {
    var handle = Activator.CreateInstance("DrasaVex.Client.Main.Pfr",
    "DrasaVex.Client.Main.Pfr.Import.PfrImporter");
    var r = handle.Unwrap() as IPfrImporter;
    if (r == null) {
      throw new InvalidOperationException("Не удается получить интерфейс доступа к функционалу"
        + " импорта документов персонифицированного учета.");
    }
    return r;
  }

  public static IExportImplementer GetStaticPfrExportDispatcher() {
    if (fCachedStaticPfrExportDispatcher == null) {
      var handle = Activator.CreateInstance("DrasaVex.Client.Main.Pfr",
        "DrasaVex.Client.Main.Pfr.Export.PfrExportDispatcher");
      fCachedStaticPfrExportDispatcher = handle.Unwrap() as IExportImplementer;
      if (fCachedStaticPfrExportDispatcher == null) {
        throw new InvalidOperationException("Не удается получить интерфейс доступа к функционалу"
          + " экспорта документов персонифицированного учета.");
      }
    }
    return fCachedStaticPfrExportDispatcher;
  }

  /// <summary>
  /// Shares the cached dispatcher. The as-cast returns null, not an exception, when that object
  /// does not also implement IPfrRawExportDispatcher.
  /// </summary>
  public static IPfrRawExportDispatcher GetStaticPfrRawExportDispatcher() {
    return GetStaticPfrExportDispatcher() as IPfrRawExportDispatcher;
  }

  /// <summary>
  /// Resolves through the container taken directly from the service locator, not through the cached
  /// Unity property, and then keeps the result.
  /// </summary>
  public static IB2DocumentManager GetB2DocumentManager() {
    if (fCachedB2DocumentManager == null) {
      fCachedB2DocumentManager = ServiceLocator.Current.GetInstance<IUnityContainer>()
        .Resolve<IB2DocumentManager>();
    }
    return fCachedB2DocumentManager;
  }
}

}
