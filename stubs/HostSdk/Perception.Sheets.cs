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

    /// <summary>A sheet that hosts its own components (tables, displays).</summary>
    public interface IUserSheet
    {
        Icon Icon { get; set; }
        Perception.Components.IDisplay ActiveDisplay { get; }
    }

    /// <summary>
    /// Common part of the sheets: user name, initialize state, the program it was initialized
    /// with, the dynamic items and the events. Serialization stores nothing of its own.
    /// </summary>
    public class SheetBase : UserControl, ISheet, System.Runtime.Serialization.ISerializable
    {
        private string m_strUserName = "";

        public SheetBase() { }

        protected SheetBase(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) { }

        public event EventHandler UserNameChanged;
        public event EventHandler ToolItemsUpdated;
        public event EventHandler RebuildDynamicMenuRequested;

        /// <summary>The program given to Initialize; null before.</summary>
        protected IProgram IProgram { get; private set; }

        public string UserName
        {
            get { return m_strUserName; }
            set { m_strUserName = value ?? ""; OnUserNameChanged(EventArgs.Empty); }
        }

        public virtual string MenuName => UserName;
        public virtual Icon Icon => null;
        public virtual bool DeleteActiveItemSupported => false;
        public UIState UIState { get; set; }
        public InitializeState InitializeState { get; protected set; }

        public virtual InitializeState Initialize(IProgram iProgram)
        {
            IProgram = iProgram;
            return InitializeState = InitializeState.Success;
        }

        public virtual void UpdateMenuItems() { }
        public virtual void DeleteActiveItem() { }
        public virtual void AutoConfig() { }
        public virtual void PostLoad() { }
        public virtual ToolStripItem[] GetDynamicMenu() => new ToolStripItem[0];
        public virtual ToolStripItem[] GetDynamicToolBar() => new ToolStripItem[0];
        public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) { }

        protected virtual void OnUserNameChanged(EventArgs e) => UserNameChanged?.Invoke(this, e);
        protected virtual void OnToolItemsUpdated(EventArgs e) => ToolItemsUpdated?.Invoke(this, e);
        protected virtual void OnRebuildDynamicMenuRequested(EventArgs e) => RebuildDynamicMenuRequested?.Invoke(this, e);
    }
}

namespace Perception.Sheets.Standard
{
    /// <summary>The host's user sheet: components added to it fill it and are registered with the program.</summary>
    public class UserSheet : SheetBase
    {
        public UserSheet() { }

        protected UserSheet(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }

        /// <summary>A new component of the requested kind (ITable: a Table) on this sheet, or null for other kinds.</summary>
        public T AddComponent<T>() where T : class
        {
            if (!typeof(T).IsAssignableFrom(typeof(Perception.Components.Table))) return null;
            var table = new Perception.Components.Table { Dock = DockStyle.Fill };
            Controls.Add(table);
            (IProgram ?? Perception.Common.ProgramProvider.Program)?.ComponentManager.Add(table);
            return table as T;
        }
    }
}
