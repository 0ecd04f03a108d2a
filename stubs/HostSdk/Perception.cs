// Stand-in for the host's SDK: the program interface a sheet is initialized with, and the
// component contract (namespace Perception). Plain declarations; HostProgram.cs implements them.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Forms;
using Perception.Sheets;

namespace Perception
{
    public interface IProgram
    {
        IComponentManager ComponentManager { get; }
        ISheetManager SheetManager { get; }
        IWorkbench Workbench { get; }
        IApplicationSettings ApplicationSettings { get; }
        /// <summary>The remote-call manager (also an IRPC_GenericCallbackManager).</summary>
        Perception.RPC_Callback.IRPC_CallbackManager RPC_CallbackManager { get; }
    }

    public interface IManager<T> where T : class
    {
        int Count { get; }
        T this[int index] { get; }
        void Add(T item);
        void Remove(T item);
        string CreateUniqueName(string baseName);
        ReadOnlyCollection<U> GetAllOfType<U>() where U : class;
    }

    public interface IComponentManager : IManager<ISheetComponent>
    {
        /// <summary>The registered display that last got the focus, or null.</summary>
        Perception.Components.IDisplay ActiveDisplay { get; }
        event EventHandler<Perception.Components.GenericEventArgs<Perception.Components.IDisplay>> ActiveDisplayChanged;
    }

    public interface ISheetManager : IManager<ISheet> { }

    public interface IWorkbench
    {
        /// <summary>The workbench file being saved or loaded, or the last one.</summary>
        string CurrentVwb { get; set; }
        /// <summary>Stores the stream as entry <paramref name="name"/> of <paramref name="file"/>, replacing it.</summary>
        bool SaveData(string file, string name, Stream stream);
        /// <summary>A seekable copy of entry <paramref name="name"/>; false if the file or entry is missing.</summary>
        bool LoadData(string file, string name, out Stream stream);
        void DeleteSheet(ISheet sheet);
        /// <summary>Places the sheet under another in the workbench tree (the stand-in has no tree).</summary>
        void MoveSheetToParent(ISheet sheet, ISheet parent);
        /// <summary>Shows or hides the sheet's tab.</summary>
        void ToggleTabVisibility(ISheet sheet, bool visible);
    }

    public interface IApplicationSettings
    {
        /// <summary>Host settings by name; null for a name that is not set.</summary>
        Hashtable Settings { get; }
    }

    public enum CommonOption { Copy, Cut, Paste, Default, Print, Delete, Load, CopyImageToClipboard }

    public enum PrintOption { All, Selected }

    public interface ICommon
    {
        bool CanExecute(CommonOption Option);
        void Copy();
        void Cut();
        void Paste();
        void Default();
        void Print(PrintOption Option);
    }

    /// <summary>A component a sheet registers with the host (tables, displays).</summary>
    public interface ISheetComponent
    {
        string UserName { get; set; }
        bool IsActive { get; set; }
        ToolStripItem[] GetDynamicMenu();
        ToolStripItem[] GetDynamicToolBar();
        void UpdateDynamicMenuStatus();
        void UpdateDynamicToolBarStatus();
        void PostLoad();
        event EventHandler UserNameChanged;
        event EventHandler DeleteRequested;
        event EventHandler ToolItemsUpdated;
        event EventHandler RebuildDynamicMenuRequested;
        event EventHandler Enter;
    }
}
