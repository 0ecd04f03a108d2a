// The host stand-in program's main window: a Sheets menu of the plug-ins beside Host.exe, a tab
// per open sheet or component with its dynamic menu and toolbar items, recordings, workbenches,
// an Edit menu calling ICommon, a Tools menu (script actions, remote calls), and the data pool's
// names to drag onto sheets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using DataSrcManager;
using Perception.Common;
using Perception.ILO.Engine;
using Perception.Interfaces;
using Perception.Sheets;

namespace Perception.Host
{
    public class MainForm : Form
    {
        /// <summary>Components the host creates by type, with their Sheets menu names.</summary>
        private static readonly Dictionary<string, string> ComponentTypes = new Dictionary<string, string>
        {
            { "Perception.TriggerTableEx.TriggerTableEx", "Trigger Table (TriggerTableEx)" },
            { "Perception.TriggerTable.TriggerTable", "TriggerTable" },
            { "Perception.Components.Display", "Time display" },
            { "Perception.ZENLELIX.XYDisplay.XYDisplayContainer", "XY Display" },
        };

        private const string WorkbenchEntry = "Host.Workbench";

        private readonly HostProgram m_Program = new HostProgram();
        private readonly MenuStrip m_Menu = new MenuStrip();
        private readonly ToolStrip m_ToolBar = new ToolStrip();
        private readonly TabControl m_Tabs = new TabControl { Dock = DockStyle.Fill };
        private readonly ListBox m_PoolList = new ListBox { Dock = DockStyle.Fill, SelectionMode = SelectionMode.MultiExtended, IntegralHeight = false };
        private readonly ToolStripStatusLabel m_Status = new ToolStripStatusLabel("No recording loaded");
        private readonly ToolStripMenuItem m_SheetsMenu = new ToolStripMenuItem("&Sheets");
        private readonly ToolStripMenuItem m_EditMenu = new ToolStripMenuItem("&Edit");
        private readonly ToolStripMenuItem m_ToolsMenu = new ToolStripMenuItem("&Tools");
        private readonly ToolStripMenuItem m_ReadOnly = new ToolStripMenuItem("&Read-only");
        private readonly Dictionary<Type, IScriptAction> m_ScriptActions = new Dictionary<Type, IScriptAction>();
        private readonly List<Tuple<ToolStripItem, ToolStrip, int>> m_Moved = new List<Tuple<ToolStripItem, ToolStrip, int>>();
        private readonly string[] m_StartRecordings;
        private System.Drawing.Point m_DragStart;

        public MainForm(string[] recordings)
        {
            m_StartRecordings = recordings ?? new string[0];
            ProgramProvider.Program = m_Program;
            m_Program.SheetDeleteRequested += sheet => CloseTab(sheet as Control);
            // A sheet a part adds (e.g. a new user sheet) gets its tab once the part is done with it.
            m_Program.SheetAdded += sheet => { if (IsHandleCreated) BeginInvoke((Action)(() => { if (TabOf(sheet) == null && m_Program.SheetManager.GetAllOfType<ISheet>().Contains(sheet)) AddTab(sheet); })); };
            m_Program.SheetVisibilityRequested += (sheet, visible) => { TabPage page = TabOf(sheet); if (page != null && visible) m_Tabs.SelectedTab = page; };
            RecordingManagerFactory.Create().OpenRecordings.RecordingOpened += (s, name, reference) => RefreshPool(); // also those a part opens

            Text = "Host";
            Bounds = Screen.PrimaryScreen.WorkingArea;

            var file = new ToolStripMenuItem("&File");
            file.DropDownItems.Add("Open &recording...", null, (s, e) => OpenRecordingDialog());
            file.DropDownItems.Add("&Save workbench...", null, (s, e) => SaveWorkbenchDialog());
            file.DropDownItems.Add("&Open workbench...", null, (s, e) => OpenWorkbenchDialog());
            file.DropDownItems.Add("&Close tab", null, (s, e) => CloseTab(ActiveItem as Control));
            file.DropDownItems.Add(new ToolStripSeparator());
            file.DropDownItems.Add("E&xit", null, (s, e) => Close());

            foreach (CommonOption option in new[] { CommonOption.Copy, CommonOption.Cut, CommonOption.Paste, CommonOption.Default, CommonOption.Print })
            {
                var item = new ToolStripMenuItem(option.ToString(), null, (s, e) => ExecuteCommon(option)) { Tag = option };
                m_EditMenu.DropDownItems.Add(item);
            }
            m_EditMenu.DropDownOpening += (s, e) =>
            {
                var common = ActiveItem as ICommon;
                foreach (ToolStripItem item in m_EditMenu.DropDownItems)
                    if (item.Tag is CommonOption option) item.Enabled = common != null && common.CanExecute(option);
            };

            Type[] partTypes = PartTypes().ToArray();
            BuildSheetsMenu(partTypes);
            BuildToolsMenu(partTypes);
            m_Menu.Width = ClientSize.Width; // Mono's flow layout hides for good the items past the strip's first width
            m_Menu.Items.AddRange(new ToolStripItem[] { file, m_EditMenu, m_SheetsMenu, m_ToolsMenu });
            m_Menu.MenuActivate += (s, e) => UpdateActiveMenuItems();
            m_Menu.LayoutStyle = ToolStripLayoutStyle.Flow; // many borrowed items wrap instead of being cut off

            m_PoolList.MouseDown += (s, e) => m_DragStart = e.Location;
            m_PoolList.MouseMove += PoolList_MouseMove;
            var split = new SplitContainer { Dock = DockStyle.Fill, FixedPanel = FixedPanel.Panel1, SplitterDistance = 200 };
            split.Panel1.Controls.Add(m_PoolList);
            split.Panel1.Controls.Add(new Label { Text = "Data pool", Dock = DockStyle.Top });
            split.Panel2.Controls.Add(m_Tabs);
            m_Tabs.SelectedIndexChanged += (s, e) => RefreshDynamicItems();

            var status = new StatusStrip();
            status.Items.Add(m_Status);
            Controls.Add(split);
            Controls.Add(m_ToolBar);
            Controls.Add(m_Menu);
            Controls.Add(status);
            MainMenuStrip = m_Menu;

            Load += (s, e) => { split.SplitterDistance = 200; foreach (string r in m_StartRecordings) OpenRecording(r); };
        }

        public HostProgram HostProgram => m_Program;

        /// <summary>The sheet or component of the selected tab.</summary>
        public object ActiveItem => m_Tabs.SelectedTab?.Tag;

        #region Sheets and components

        private static IEnumerable<Type> PartTypes()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string dll in Directory.GetFiles(dir, "*.dll").OrderBy(f => f))
            {
                Type[] types;
                try { types = Assembly.LoadFrom(dll).GetTypes(); }
                catch (ReflectionTypeLoadException ex) { types = ex.Types.Where(t => t != null).ToArray(); }
                catch (Exception) { continue; }
                foreach (Type t in types)
                    if (t.IsPublic && !t.IsAbstract && t.IsClass) yield return t;
            }
        }

        private void BuildSheetsMenu(Type[] partTypes)
        {
            foreach (Type t in partTypes)
            {
                var provider = t.GetCustomAttribute<SheetInformationProviderAttribute>();
                if (provider != null && typeof(ISheet).IsAssignableFrom(t))
                {
                    var info = (ISheetInformationProvider)Activator.CreateInstance(provider.ProviderType);
                    m_SheetsMenu.DropDownItems.Add(info.Name, null, (s, e) => OpenSheet(t));
                }
                else if (ComponentTypes.TryGetValue(t.FullName, out string name))
                {
                    m_SheetsMenu.DropDownItems.Add(name, null, (s, e) => OpenComponent(t));
                }
            }
            m_SheetsMenu.DropDownItems.Add(new ToolStripSeparator());
            m_SheetsMenu.DropDownItems.Add("&Auto configure", null, (s, e) => { (ActiveItem as ISheet)?.AutoConfig(); RefreshDynamicItems(); });
            m_SheetsMenu.DropDownItems.Add(m_ReadOnly);
            m_ReadOnly.Click += (s, e) =>
            {
                if (ActiveItem is IRestrictions r) r.Restrictions = r.Restrictions == RestrictionsType.ReadOnly ? RestrictionsType.None : RestrictionsType.ReadOnly;
            };
            m_SheetsMenu.DropDownOpening += (s, e) =>
            {
                m_ReadOnly.Enabled = ActiveItem is IRestrictions;
                m_ReadOnly.Checked = (ActiveItem as IRestrictions)?.Restrictions == RestrictionsType.ReadOnly;
            };
        }

        /// <summary>Run and Configure of each script action of the parts, and the remote-call box.</summary>
        private void BuildToolsMenu(Type[] partTypes)
        {
            foreach (Type type in partTypes.Where(t => typeof(IScriptAction).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null))
            {
                string name = (Activator.CreateInstance(type) as IScriptActionInfo)?.Text ?? type.Name;
                m_ToolsMenu.DropDownItems.Add("Run '" + name + "'", null, (s, e) => RunScriptAction(type));
                if (typeof(IConfigurable).IsAssignableFrom(type))
                    m_ToolsMenu.DropDownItems.Add("Configure '" + name + "'...", null, (s, e) => ((IConfigurable)ScriptAction(type)).Configure(this));
            }
            m_ToolsMenu.DropDownItems.Add(new ToolStripSeparator());
            m_ToolsMenu.DropDownItems.Add("Remote &call...", null, (s, e) => RemoteCallDialog());
        }

        /// <summary>The host's one instance of the script action type (it keeps its configuration).</summary>
        private IScriptAction ScriptAction(Type type)
        {
            if (!m_ScriptActions.TryGetValue(type, out IScriptAction action))
                m_ScriptActions[type] = action = (IScriptAction)Activator.CreateInstance(type);
            return action;
        }

        public ScriptActionResult RunScriptAction(Type type)
        {
            ScriptActionResult result = ScriptAction(type).RunAction(new ScriptContext { OwnerWindow = this });
            m_Status.Text = "Script action " + type.Name + ": " + result;
            return result;
        }

        /// <summary>The script context: failures are shown in a message box.</summary>
        private class ScriptContext : IScriptContext
        {
            public IWin32Window OwnerWindow { get; set; }

            public ScriptActionResult NotifyUser(IScriptAction action, string message, ScriptActionResult result)
            {
                PerceptionMessageBox.Show(OwnerWindow, message, (action as IScriptActionInfo)?.Text ?? "Script action", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return result;
            }
        }

        /// <summary>A box to call a method of a registered remote-call topic with one argument.</summary>
        private void RemoteCallDialog()
        {
            var rpc = (Perception.RPC_Callback.RPC_CallbackManager)m_Program.RPC_CallbackManager;
            using (var form = new Form { Text = "Remote call", ClientSize = new System.Drawing.Size(360, 150), FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, MaximizeBox = false, MinimizeBox = false })
            {
                var topic = new ComboBox { Bounds = new System.Drawing.Rectangle(80, 10, 268, 21) };
                topic.Items.AddRange(rpc.Topics);
                if (topic.Items.Count > 0) topic.SelectedIndex = 0;
                var method = new TextBox { Bounds = new System.Drawing.Rectangle(80, 38, 268, 21) };
                var argument = new TextBox { Bounds = new System.Drawing.Rectangle(80, 66, 268, 21) };
                var result = new Label { Bounds = new System.Drawing.Rectangle(10, 122, 340, 20), Name = "result" };
                var call = new Button { Text = "&Call", Bounds = new System.Drawing.Rectangle(192, 94, 75, 23) };
                var close = new Button { Text = "Close", DialogResult = DialogResult.Cancel, Bounds = new System.Drawing.Rectangle(273, 94, 75, 23) };
                call.Click += (s, e) => result.Text = rpc.Call(topic.Text, method.Text, argument.Text, out string value) + (value.Length > 0 ? ": " + value : "");
                form.Controls.AddRange(new Control[] {
                    new Label { Text = "Topic:", Location = new System.Drawing.Point(10, 13), AutoSize = true }, topic,
                    new Label { Text = "Method:", Location = new System.Drawing.Point(10, 41), AutoSize = true }, method,
                    new Label { Text = "Argument:", Location = new System.Drawing.Point(10, 69), AutoSize = true }, argument, call, close, result });
                form.AcceptButton = call;
                form.CancelButton = close;
                form.ShowDialog(this);
            }
        }

        public ISheet OpenSheet(Type type)
        {
            var sheet = (ISheet)Activator.CreateInstance(type);
            m_Program.SheetManager.Add(sheet);
            sheet.Initialize(m_Program);
            AddTab(sheet);
            return sheet;
        }

        public Control OpenComponent(Type type)
        {
            var control = (Control)Activator.CreateInstance(type);
            if (control is ISheetComponent component)
            {
                MethodInfo m = type.GetMethod("GetDefaultUserName", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy, null, Type.EmptyTypes, null);
                string name = m?.Invoke(null, null) as string ?? type.Name;
                component.UserName = m_Program.ComponentManager.CreateUniqueName(name);
                m_Program.ComponentManager.Add(component);
            }
            AddTab(control);
            return control;
        }

        private void AddTab(object item)
        {
            var control = (Control)item;
            var page = new TabPage(NameOf(item)) { Tag = item };
            control.Dock = DockStyle.Fill;
            page.Controls.Add(control);
            EventHandler rename = (s, e) => page.Text = NameOf(item);
            EventHandler rebuild = (s, e) => { if (ActiveItem == item) BeginInvoke((Action)RefreshDynamicItems); };
            if (item is ISheet sheet)
            {
                sheet.UserNameChanged += rename;
                sheet.RebuildDynamicMenuRequested += rebuild;
                sheet.ToolItemsUpdated += rebuild;
            }
            else if (item is ISheetComponent component)
            {
                component.UserNameChanged += rename;
                component.RebuildDynamicMenuRequested += rebuild;
                component.ToolItemsUpdated += rebuild;
            }
            m_Tabs.TabPages.Add(page);
            m_Tabs.SelectedTab = page;
            RefreshDynamicItems();
        }

        private TabPage TabOf(object item) => m_Tabs.TabPages.Cast<TabPage>().FirstOrDefault(p => p.Tag == item);

        private static string NameOf(object item)
        {
            return (item as ISheet)?.UserName ?? (item as ISheetComponent)?.UserName ?? item.GetType().Name;
        }

        private void CloseTab(Control control)
        {
            TabPage page = TabOf(control);
            if (page == null) return;
            RestoreItems();
            if (control is ISheet sheet) m_Program.SheetManager.Remove(sheet);
            if (control is ISheetComponent component) m_Program.ComponentManager.Remove(component);
            ActiveControl = m_Tabs; // under Mono, removing the page that holds the focus fails in the next paint
            m_Tabs.TabPages.Remove(page);
            page.Dispose();
            RefreshDynamicItems();
        }

        #endregion

        #region Dynamic menu and toolbar

        /// <summary>Puts every borrowed item back where it was, then shows the active item's.</summary>
        private void RefreshDynamicItems()
        {
            RestoreItems();
            object active = ActiveItem;
            if (active is ISheet sheet)
            {
                Borrow(sheet.GetDynamicMenu(), m_Menu);
                Borrow(sheet.GetDynamicToolBar(), m_ToolBar);
            }
            else if (active is ISheetComponent component)
            {
                Borrow(component.GetDynamicMenu(), m_Menu);
                Borrow(component.GetDynamicToolBar(), m_ToolBar);
            }
        }

        private void Borrow(ToolStripItem[] items, ToolStrip target)
        {
            if (items == null) return;
            foreach (ToolStripItem item in items)
            {
                if (item == null) continue;
                ToolStrip owner = item.Owner;
                m_Moved.Add(Tuple.Create(item, owner, owner != null ? owner.Items.IndexOf(item) : -1));
                owner?.Items.Remove(item); // under Mono, Add alone leaves the item in its old strip too
                target.Items.Add(item);
            }
        }

        private void RestoreItems()
        {
            for (int i = m_Moved.Count - 1; i >= 0; i--)
            {
                ToolStripItem item = m_Moved[i].Item1;
                ToolStrip owner = m_Moved[i].Item2;
                if (owner != null && !owner.IsDisposed)
                    owner.Items.Insert(Math.Min(m_Moved[i].Item3, owner.Items.Count), item);
                else
                    item.Owner?.Items.Remove(item);
            }
            m_Moved.Clear();
        }

        private void UpdateActiveMenuItems()
        {
            if (ActiveItem is ISheet sheet) sheet.UpdateMenuItems();
            else if (ActiveItem is ISheetComponent component)
            {
                component.UpdateDynamicMenuStatus();
                component.UpdateDynamicToolBarStatus();
            }
        }

        private void ExecuteCommon(CommonOption option)
        {
            var common = ActiveItem as ICommon;
            if (common == null || !common.CanExecute(option)) return;
            switch (option)
            {
                case CommonOption.Copy: common.Copy(); break;
                case CommonOption.Cut: common.Cut(); break;
                case CommonOption.Paste: common.Paste(); break;
                case CommonOption.Default: common.Default(); break;
                case CommonOption.Print: common.Print(PrintOption.All); break;
            }
        }

        #endregion

        #region Recordings and the data pool

        private void OpenRecordingDialog()
        {
            using (var d = new OpenFileDialog { Filter = "Recordings (*.csv)|*.csv|All files (*.*)|*.*", Multiselect = true })
                if (d.ShowDialog(this) == DialogResult.OK)
                    foreach (string f in d.FileNames) OpenRecording(f);
        }

        /// <summary>Loads the recording into the pool and tells the open components of its entries.</summary>
        public bool OpenRecording(string fileName)
        {
            RmOpenRecordings open = RecordingManagerFactory.Create().OpenRecordings;
            if (!open.OpenRecording(fileName, "", out RmOpenRecording recording))
            {
                m_Status.Text = "Cannot read recording " + fileName;
                return false;
            }
            var names = new string[recording.DataSourceNames.Length];
            for (int i = 0; i < names.Length; i++) names[i] = (string)recording.DataSourceNames.GetValue(i + 1);
            names = names.Concat(recording.Channels.Select(c => "Active." + c.Name)).ToArray();
            foreach (TabPage page in m_Tabs.TabPages)
            {
                MethodInfo m = page.Tag.GetType().GetMethod("PoolEntriesAdded", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                if (m != null && m.GetParameters().Length == 1) m.Invoke(page.Tag, new object[] { names });
            }
            return true;
        }

        /// <summary>Shows the open recordings in the status line and the pool's names in the list.</summary>
        private void RefreshPool()
        {
            m_Status.Text = "Recordings: " + string.Join(", ", RecordingManagerFactory.Create().OpenRecordings.Recordings.Select(r => Path.GetFileName(r.FileName) + " (" + r.Channels.Count + " channels)"));
            new DataManager().PoolEntries.GetNames("*", PoolEntryType.All, out Array names);
            m_PoolList.BeginUpdate();
            m_PoolList.Items.Clear();
            foreach (string n in names) m_PoolList.Items.Add(n);
            m_PoolList.EndUpdate();
        }

        private void PoolList_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || m_PoolList.SelectedItems.Count == 0) return;
            System.Drawing.Size drag = SystemInformation.DragSize;
            if (Math.Abs(e.X - m_DragStart.X) < drag.Width && Math.Abs(e.Y - m_DragStart.Y) < drag.Height) return;
            string names = string.Join("\n", m_PoolList.SelectedItems.Cast<string>());
            var data = new DataObject();
            data.SetData(Perception.Common.DragDrop.DataSourceNamesFormat, names);
            data.SetText(names);
            m_PoolList.DoDragDrop(data, DragDropEffects.Copy);
        }

        #endregion

        #region Workbench

        /// <summary>One saved tab: its type and what its GetObjectData stored.</summary>
        [Serializable]
        private class SavedItem
        {
            public string Type;
            public string[] Names;
            public object[] Values;
        }

        private void SaveWorkbenchDialog()
        {
            using (var d = new SaveFileDialog { Filter = "Workbench (*.vwb)|*.vwb" })
                if (d.ShowDialog(this) == DialogResult.OK) SaveWorkbench(d.FileName);
        }

        private void OpenWorkbenchDialog()
        {
            using (var d = new OpenFileDialog { Filter = "Workbench (*.vwb)|*.vwb" })
                if (d.ShowDialog(this) == DialogResult.OK) OpenWorkbench(d.FileName);
        }

        /// <summary>Saves the open tabs, in tab order, through their own serialization.</summary>
        public void SaveWorkbench(string path)
        {
            if (File.Exists(path)) File.Delete(path);
            m_Program.Workbench.CurrentVwb = path;
            object[] items = m_Tabs.TabPages.Cast<TabPage>().Select(p => p.Tag).ToArray();
            ((HostProgram.Manager<ISheet>)m_Program.SheetManager).Reorder(items.OfType<ISheet>().ToList());
            var context = new StreamingContext(StreamingContextStates.File, path);
            var saved = new List<SavedItem>();
            foreach (object item in items)
            {
                var info = new SerializationInfo(item.GetType(), new FormatterConverter());
                (item as ISerializable)?.GetObjectData(info, context);
                var entries = new List<SerializationEntry>();
                for (SerializationInfoEnumerator en = info.GetEnumerator(); en.MoveNext();) entries.Add(en.Current);
                saved.Add(new SavedItem { Type = item.GetType().AssemblyQualifiedName, Names = entries.Select(x => x.Name).ToArray(), Values = entries.Select(x => x.Value).ToArray() });
            }
            var ms = new MemoryStream();
            new BinaryFormatter().Serialize(ms, saved);
            m_Program.Workbench.SaveData(path, WorkbenchEntry, ms);
        }

        /// <summary>Closes the open tabs and rebuilds those of the workbench.</summary>
        public void OpenWorkbench(string path)
        {
            if (!m_Program.Workbench.LoadData(path, WorkbenchEntry, out Stream stream)) return;
            var saved = (List<SavedItem>)new BinaryFormatter().Deserialize(stream);
            foreach (TabPage page in m_Tabs.TabPages.Cast<TabPage>().ToList()) CloseTab(page.Tag as Control);
            m_Program.Workbench.CurrentVwb = path;
            var context = new StreamingContext(StreamingContextStates.File, path);
            var items = new List<object>();
            foreach (SavedItem s in saved)
            {
                Type type = Type.GetType(s.Type, true);
                var info = new SerializationInfo(type, new FormatterConverter());
                for (int i = 0; i < s.Names.Length; i++)
                    info.AddValue(s.Names[i], s.Values[i], s.Values[i]?.GetType() ?? typeof(object));
                ConstructorInfo ctor = type.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(SerializationInfo), typeof(StreamingContext) }, null);
                object item = ctor != null ? ctor.Invoke(new object[] { info, context }) : Activator.CreateInstance(type);
                // Without a deserialization constructor a component takes back its one saved XML setup string.
                MethodInfo setup = ctor == null ? type.GetMethod("SetXmlSetupString", new[] { typeof(string) }) : null;
                if (setup != null && s.Values.Length == 1 && s.Values[0] is string xml) setup.Invoke(item, new object[] { xml });
                if (item is ISheet sheet) m_Program.SheetManager.Add(sheet);
                if (item is ISheetComponent component) m_Program.ComponentManager.Add(component);
                items.Add(item);
            }
            foreach (ISheet sheet in items.OfType<ISheet>()) sheet.Initialize(m_Program);
            foreach (object item in items)
            {
                (item as ISheet)?.PostLoad();
                (item as ISheetComponent)?.PostLoad();
                AddTab(item);
            }
        }

        #endregion
    }
}
