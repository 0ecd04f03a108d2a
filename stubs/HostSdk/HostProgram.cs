// Stand-in for the host's SDK: the host's program object with its component and sheet managers,
// its workbench storage (named streams kept as entries of one zip file) and its settings.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Perception.Sheets;

namespace Perception
{
    public class HostProgram : IProgram, IApplicationSettings
    {
        public HostProgram()
        {
            ComponentManager = new ComponentManagerImpl();
            SheetManager = new SheetManagerImpl { Owner = this };
            Workbench = new WorkbenchImpl { Owner = this };
        }

        public IComponentManager ComponentManager { get; }
        public ISheetManager SheetManager { get; }
        public IWorkbench Workbench { get; }
        public IApplicationSettings ApplicationSettings => this;
        public Hashtable Settings { get; } = new Hashtable();
        public Perception.RPC_Callback.IRPC_CallbackManager RPC_CallbackManager { get; } = new Perception.RPC_Callback.RPC_CallbackManager();

        /// <summary>Raised when a sheet asks to be deleted (Workbench.DeleteSheet).</summary>
        public event Action<ISheet> SheetDeleteRequested;

        /// <summary>Raised when a sheet is added to the sheet manager (the host shows it in a tab).</summary>
        public event Action<ISheet> SheetAdded;

        /// <summary>Raised when a sheet's tab is to be shown (Workbench.ToggleTabVisibility).</summary>
        public event Action<ISheet, bool> SheetVisibilityRequested;

        public class Manager<T> : IManager<T> where T : class
        {
            private readonly List<T> m_Items = new List<T>();
            public int Count { get { lock (m_Items) return m_Items.Count; } }
            public T this[int index] { get { lock (m_Items) return m_Items[index]; } }
            public virtual void Add(T item) { lock (m_Items) if (item != null && !m_Items.Contains(item)) m_Items.Add(item); }
            public virtual void Remove(T item) { lock (m_Items) m_Items.Remove(item); }
            /// <summary>Keeps the items in the given order (the host's tab order).</summary>
            public void Reorder(IList<T> order) { lock (m_Items) { var rest = m_Items.Except(order).ToList(); m_Items.Clear(); m_Items.AddRange(order.Where(o => o != null).Concat(rest).Distinct()); } }
            protected virtual string NameOf(T item) => null;

            public string CreateUniqueName(string baseName)
            {
                lock (m_Items)
                {
                    var used = new HashSet<string>(m_Items.Select(NameOf).Where(n => n != null), StringComparer.OrdinalIgnoreCase);
                    if (!used.Contains(baseName)) return baseName;
                    for (int i = 2; ; i++)
                        if (!used.Contains(baseName + " " + i)) return baseName + " " + i;
                }
            }

            public ReadOnlyCollection<U> GetAllOfType<U>() where U : class
            {
                lock (m_Items) return new ReadOnlyCollection<U>(m_Items.OfType<U>().ToList());
            }
        }

        private class ComponentManagerImpl : Manager<ISheetComponent>, IComponentManager
        {
            protected override string NameOf(ISheetComponent item) => item.UserName;

            public Perception.Components.IDisplay ActiveDisplay { get; private set; }
            public event EventHandler<Perception.Components.GenericEventArgs<Perception.Components.IDisplay>> ActiveDisplayChanged;

            /// <summary>A registered display becomes the active display when it gets the focus.</summary>
            public override void Add(ISheetComponent item)
            {
                base.Add(item);
                if (item is Perception.Components.IDisplay display)
                {
                    display.Enter -= DisplayEnter;
                    display.Enter += DisplayEnter;
                }
            }

            public override void Remove(ISheetComponent item)
            {
                base.Remove(item);
                if (item is Perception.Components.IDisplay display)
                {
                    display.Enter -= DisplayEnter;
                    if (ActiveDisplay == display) SetActiveDisplay(null);
                }
            }

            private void DisplayEnter(object sender, EventArgs e) => SetActiveDisplay(sender as Perception.Components.IDisplay);

            private void SetActiveDisplay(Perception.Components.IDisplay display)
            {
                if (ActiveDisplay == display) return;
                ActiveDisplay = display;
                ActiveDisplayChanged?.Invoke(this, new Perception.Components.GenericEventArgs<Perception.Components.IDisplay>(display));
            }
        }

        private class SheetManagerImpl : Manager<ISheet>, ISheetManager
        {
            internal HostProgram Owner;
            protected override string NameOf(ISheet item) => item.UserName;

            public override void Add(ISheet item)
            {
                base.Add(item);
                Owner?.SheetAdded?.Invoke(item);
            }
        }

        private class WorkbenchImpl : IWorkbench
        {
            internal HostProgram Owner;
            public string CurrentVwb { get; set; } = "";

            public bool SaveData(string file, string name, Stream stream)
            {
                if (string.IsNullOrEmpty(file) || string.IsNullOrEmpty(name) || stream == null) return false;
                try
                {
                    bool exists = File.Exists(file);
                    using (var zip = ZipFile.Open(file, exists ? ZipArchiveMode.Update : ZipArchiveMode.Create))
                    {
                        // A new archive (Create mode) has no entries to look up.
                        if (exists) zip.GetEntry(name)?.Delete();
                        using (var s = zip.CreateEntry(name).Open())
                        {
                            if (stream.CanSeek) stream.Position = 0;
                            stream.CopyTo(s);
                        }
                    }
                    return true;
                }
                catch (IOException) { return false; }
                catch (InvalidDataException) { return false; }
                catch (UnauthorizedAccessException) { return false; }
            }

            public bool LoadData(string file, string name, out Stream stream)
            {
                stream = null;
                if (string.IsNullOrEmpty(file) || !File.Exists(file)) return false;
                try
                {
                    using (var zip = ZipFile.OpenRead(file))
                    {
                        var entry = zip.GetEntry(name);
                        if (entry == null) return false;
                        var ms = new MemoryStream();
                        using (var s = entry.Open()) s.CopyTo(ms);
                        ms.Position = 0;
                        stream = ms;
                        return true;
                    }
                }
                catch (IOException) { return false; }
                catch (InvalidDataException) { return false; }
            }

            public void DeleteSheet(ISheet sheet)
            {
                Owner?.SheetDeleteRequested?.Invoke(sheet);
            }

            public void MoveSheetToParent(ISheet sheet, ISheet parent) { }

            public void ToggleTabVisibility(ISheet sheet, bool visible)
            {
                Owner?.SheetVisibilityRequested?.Invoke(sheet, visible);
            }
        }
    }
}
