// Stand-in for Xamarin.Forms (not served here): ListView, cells, TableView and DataTemplate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Xamarin.Forms.Internals
{
    public interface IDataTemplate
    {
        Func<object> LoadTemplate { get; set; }
    }
}

namespace Xamarin.Forms
{
    public class DataTemplate : Internals.IDataTemplate
    {
        public DataTemplate()
        {
        }

        public DataTemplate(Func<object> loadTemplate) => LoadTemplate = loadTemplate;

        public DataTemplate(Type type) => LoadTemplate = () => Activator.CreateInstance(type);

        public Func<object> LoadTemplate { get; set; }

        public object CreateContent() => LoadTemplate();
    }

    public abstract class Cell : Element
    {
    }

    [ContentProperty(nameof(View))]
    public class ViewCell : Cell
    {
        View view;

        public View View
        {
            get => view;
            set { view = value; if (value != null) value.Parent = this; }
        }

        internal override IEnumerable<BindableObject> LogicalChildren() => view == null ? new BindableObject[0] : new[] { view };
    }

    /// <summary>The cell a ListView makes for a row when it has no template: the item's text.</summary>
    public class TextCell : Cell
    {
        public string Text { get; set; }
    }

    public class SwitchCell : Cell
    {
        bool on;

        public string Text { get; set; }

        public bool On
        {
            get => on;
            set
            {
                if (on == value)
                    return;
                on = value;
                OnChanged?.Invoke(this, new ToggledEventArgs(value));
            }
        }

        public event EventHandler<ToggledEventArgs> OnChanged;
    }

    public class ListView : View
    {
        IEnumerable itemsSource;
        DataTemplate itemTemplate;
        object selectedItem;

        public bool HasUnevenRows { get; set; }
        public int RowHeight { get; set; } = -1;

        IReadOnlyList<(object Item, Cell Cell)> rows;

        /// <summary>The rows' items and cells; as on a phone, the cells are made when the list is first shown
        /// after its items or template are set, and keep what they showed until then.</summary>
        public IReadOnlyList<(object Item, Cell Cell)> Rows => rows ??= MakeRows();

        public IEnumerable ItemsSource
        {
            get => itemsSource;
            // Rows are remade only when this is set again. Changes made inside an observable
            // collection don't reach the cells, unlike Forms, which follows
            // INotifyCollectionChanged.
            set { itemsSource = value; rows = null; }
        }

        public DataTemplate ItemTemplate
        {
            get => itemTemplate;
            set { itemTemplate = value; rows = null; }
        }

        public object SelectedItem
        {
            get => selectedItem;
            set => selectedItem = value;
        }

        public event EventHandler<ItemTappedEventArgs> ItemTapped;

        /// <summary>
        /// Empty here. In Forms it sets IsRefreshing to true when refreshing is allowed.
        /// </summary>
        public void BeginRefresh()
        {
        }

        /// <summary>
        /// Empty here. In Forms it sets IsRefreshing to false.
        /// </summary>
        public void EndRefresh()
        {
        }

        /// <summary>What a finger on row <paramref name="index"/> (from 0) does: select it, then tap it.</summary>
        public void TapRow(int index)
        {
            var item = Rows[index].Item;
            SelectedItem = item;
            ItemTapped?.Invoke(this, new ItemTappedEventArgs(null, item, index));
        }

        IReadOnlyList<(object, Cell)> MakeRows()
        {
            var made = new List<(object, Cell)>();
            foreach (var item in itemsSource ?? new object[0])
            {
                var cell = itemTemplate == null ? new TextCell { Text = item?.ToString() } : (Cell)itemTemplate.CreateContent();
                cell.Parent = this;
                cell.BindingContext = item;
                made.Add((item, cell));
            }
            return made;
        }
    }

    public class TableSectionBase : Element
    {
        public static readonly BindableProperty TextColorProperty = new BindableProperty(nameof(TextColor));

        public string Title { get; set; }
        public Color TextColor { get; set; }
    }

    public class TableSection : TableSectionBase, IEnumerable<Cell>
    {
        readonly List<Cell> cells = new List<Cell>();

        public void Add(Cell cell)
        {
            cell.Parent = this;
            cells.Add(cell);
        }

        public IEnumerator<Cell> GetEnumerator() => cells.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        internal override IEnumerable<BindableObject> LogicalChildren() => cells;
    }

    public class TableRoot : TableSectionBase, IEnumerable<TableSection>
    {
        readonly List<TableSection> sections = new List<TableSection>();

        public void Add(TableSection section)
        {
            section.Parent = this;
            sections.Add(section);
        }

        public IEnumerator<TableSection> GetEnumerator() => sections.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class TableView : View
    {
        TableRoot root;

        public TableIntent Intent { get; set; }

        public TableRoot Root
        {
            get => root;
            set { root = value; if (value != null) value.Parent = this; }
        }
    }
}
