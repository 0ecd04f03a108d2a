// Stand-in for the host's SDK: the sheet contract (Perception.Sheets). Plain declarations only;
// the host stand-in program (stubs/Host) finds sheets by these attributes and drives them.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Perception.Sheets
{
    public enum ManuallyCreateType { Creatable, MultipleOnly, Sheet, NotCreatable }

    public enum InformationItem { Description, SheetHelpText }

    public enum UIState { Off, Avoid = Off, Hidden }

    public enum InitializeState { NotInitialized, Uninitialized = NotInitialized, Initialized, Success = Initialized, Successful = Initialized, Failed }

    public interface ISheetInformationProvider
    {
        string Name { get; }
        Icon Icon { get; }
        int PreferredSheetIndex { get; }
        ManuallyCreateType ManuallyCreatable { get; }
    }

    public interface ISheetInfoRetriever
    {
        Type GetInformation(InformationItem item, out object Information);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class SheetInformationProviderAttribute : Attribute
    {
        public SheetInformationProviderAttribute(Type providerType) { ProviderType = providerType; }
        public Type ProviderType { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class SheetInfoRetrieverAttribute : Attribute
    {
        public SheetInfoRetrieverAttribute(Type retrieverType) { RetrieverType = retrieverType; }
        public Type RetrieverType { get; }
    }

    public interface ISheet
    {
        string UserName { get; set; }
        string MenuName { get; }
        Icon Icon { get; }
        bool DeleteActiveItemSupported { get; }
        UIState UIState { get; set; }
        InitializeState InitializeState { get; }
        void UpdateMenuItems();
        void DeleteActiveItem();
        void AutoConfig();
        InitializeState Initialize(IProgram iProgram);
        void PostLoad();
        ToolStripItem[] GetDynamicMenu();
        ToolStripItem[] GetDynamicToolBar();
        event EventHandler UserNameChanged;
        event EventHandler ToolItemsUpdated;
        event EventHandler RebuildDynamicMenuRequested;
    }

    public interface ISaveLoadSheet
    {
        string Filter { get; }
        bool Load();
        bool Load(string Location);
        bool Save();
        bool Save(string Location);
    }
}
