/*
 * Points the chainer's shared services at one case-insensitive dictionary before the page runs.
 * ChainerServices.DataStore, UI level All and the token lookup all read that dictionary, so
 * whatever the page writes shows up through Store. The page is subscribed, added to a shown window
 * and then started at step 1, going forwards; Finished keeps the arguments of the last finish.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Drarovex.Chainer.Customisation;
using Drarovex.Chainer.DataCollection;
using Drarovex.Common;

namespace Drarovex.Chainer.CommonDialogs.Tests
{
    /// <summary>
    /// Shows a collector page in a window, as the chainer does, over a data store of the given items; records how
    /// the page finished.
    /// </summary>
    internal sealed class PageHost : IDisposable
    {
        private readonly Form window = new Form();

        public PageHost(CollectorControl page, IDictionary<string, object> items)
        {
            var store = new DataStore(items);
            ChainerServices.DataStore = store;
            ChainerServices.UILevel = UserInterfaceLevel.All;
            // Tokens missing from the store resolve to null.
            TokenString.Lookup = key => store.ContainsKey(key) ? store[key] : null;
            Page = page;
            Store = store;
            // Subscribed before Run, because a page may finish inside Run itself.
            page.Finished += (sender, e) => Finished = e;
            window.Controls.Add(page);
            window.Show();
            page.Run(1, WorkflowDirection.Forwards);
        }

        public CollectorControl Page { get; }

        public IDictionary<string, object> Store { get; }

        public FinishedEventArgs Finished { get; private set; }

        public T Find<T>(string name) where T : Control => (T)Page.Controls.Find(name, true).Single();

        public void Dispose()
        {
            window.Dispose();
        }

        private class DataStore : Dictionary<string, object>, SymbolTable
        {
            /// <summary>
            /// OrdinalIgnoreCase keys, so a page finds an item whatever case it uses for the name.
            /// </summary>
            public DataStore(IDictionary<string, object> items) : base(items, StringComparer.OrdinalIgnoreCase)
            {
            }
        }
    }
}
