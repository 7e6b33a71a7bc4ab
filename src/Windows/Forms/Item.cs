/*
 * Pairs an integer id with a name for use as an entry in ComboBox and ListBox controls. The static
 * helpers find and select entries by Id rather than by reference. They cast every control entry to
 * Item, so a control holding other types makes them throw InvalidCastException.
 */
namespace Zentevo.Windows.Forms {
	using System.Data;
	using System.Windows.Forms;

	public class Item {
		private readonly int _id;
		private readonly string _name;

		public Item(int id, string name) {
			_id = id;
			_name = name;
		}

		/// <summary>
		/// The row must have an int "Id" column and a string "Name" column. A DBNull value in
		/// either one makes the cast throw.
		/// </summary>
		public Item(DataRow item) {
			_id = (int) item["Id"];
			_name = (string) item["Name"];
		}

		public int Id {
			get {
				return _id;
			}
		}

		public string Name {
			get {
				return _name;
			}
		}

		public static Item[] GetItems(DataRow[] rows) {
			return GetItems(rows, true);
		}

		public static Item[] GetItems(DataRow[] rows, bool mandatory) {
			// When the list is not mandatory, one extra slot holds a placeholder with Id -1 and an
			// empty name as the first entry. Example: 3 rows give 4 items.
			Item[] items = new Item[mandatory ? rows.Length : rows.Length + 1];

			int i = 0;
			if (!mandatory) {
				items[i++] = new Item(-1, string.Empty);
			}

			foreach (DataRow row in rows) {
				items[i++] = new Item((int) row["Id"], (string) row["Name"]);
			}

			return items;
		}

		/// <summary>
		/// A null item gives -1 without scanning the control.
		/// </summary>
		public static int IndexOf(ComboBox comboBox, Item item) {
			if (item == null) return -1;

			int n = comboBox.Items.Count;
			for (int i = 0; i < n; i++) {
				if (((Item) comboBox.Items[i]).Id == item.Id) return i;
			}

			return -1;
		}

		public static int IndexOf(ListBox listBox, Item item) {
			if (item == null) return -1;

			int n = listBox.Items.Count;
			for (int i = 0; i < n; i++) {
				if (((Item) listBox.Items[i]).Id == item.Id) return i;
			}

			return -1;
		}

		public static bool Contains(ComboBox comboBox, Item item) {
			return IndexOf(comboBox, item) != -1;
		}

		public static bool Contains(ListBox listBox, Item item) {
			return IndexOf(listBox, item) != -1;
		}

		/// <summary>
		/// If no entry has the id, this returns false and leaves the current selection unchanged.
		/// </summary>
		public static bool SelectItem(ComboBox comboBox, Item item) {
			int selIndex = IndexOf(comboBox, item);
			if (selIndex == -1) return false;

			comboBox.SelectedIndex = selIndex;

			return true;
		}

		public static bool SelectItem(ListBox listBox, Item item) {
			int selIndex = IndexOf(listBox, item);
			if (selIndex == -1) return false;

			listBox.SelectedIndex = selIndex;

			return true;
		}

		public static bool SelectItem(ListBox listBox, int id) {
			foreach (Item item in listBox.Items) {
				if (item.Id == id) {
					listBox.SelectedItem = item;
					return true;
				}
			}

			// Unlike the Item overloads, an id that is not found clears the selection.
			listBox.SelectedItem = null;
			return false;
		}

		public static bool SelectItem(ComboBox comboBox, int id) {
			foreach (Item item in comboBox.Items) {
				if (item.Id == id) {
					comboBox.SelectedItem = item;
					return true;
				}
			}

			comboBox.SelectedItem = null;
			return false;
		}
	}
}
