/*
 * Exercises the Windows Forms helpers: Item builds id/name entries from data rows and finds or
 * selects them in combo and list boxes, and InitializeTool fires a callback once on the UI thread
 * about a second after creation, which needs a real message loop from Application.Run.
 */
namespace Zentevo.Tests {
	using System.Data;
	using System.Diagnostics;
	using System.Threading;
	using System.Windows.Forms;
	using Xunit;
	using Zentevo.Windows.Forms;

	public class FormsTests {
		private static DataRow[] Rows() {
			DataTable table = new DataTable();
			table.Columns.Add("Id", typeof (int));
			table.Columns.Add("Name", typeof (string));
			table.Rows.Add(7, "seven");
			table.Rows.Add(9, "nine");
			return table.Select();
		}

		[Fact]
		public void ItemsFromRowsFillAndSelectListControls() {
			Item[] items = Item.GetItems(Rows());
			Assert.Equal(2, items.Length);
			Assert.Equal(7, items[0].Id);
			Assert.Equal("nine", new Item(Rows()[1]).Name);

			// Passing false prepends a placeholder with Id -1 and an empty Name, which shifts the
			// rows to indexes 1 and 2.
			Item[] optional = Item.GetItems(Rows(), false);
			Assert.Equal(3, optional.Length);
			Assert.Equal(-1, optional[0].Id);
			Assert.Equal("", optional[0].Name);

			Item missing = new Item(8, "eight");
			using (ComboBox comboBox = new ComboBox())
			using (ListBox listBox = new ListBox()) {
				comboBox.Items.AddRange(optional);
				listBox.Items.AddRange(optional);

				// Lookup matches on Id alone, so Id 9 under another name is found at index 2.
				Assert.Equal(2, Item.IndexOf(comboBox, new Item(9, "other")));
				Assert.Equal(-1, Item.IndexOf(listBox, null));
				Assert.True(Item.Contains(listBox, items[0]));
				Assert.False(Item.Contains(comboBox, missing));

				Assert.True(Item.SelectItem(comboBox, items[0]));
				Assert.True(Item.SelectItem(listBox, items[0]));
				// An absent Item returns false and keeps the earlier selection at index 1.
				Assert.False(Item.SelectItem(comboBox, missing));
				Assert.False(Item.SelectItem(listBox, missing));
				Assert.Equal(1, comboBox.SelectedIndex);
				Assert.Equal(1, listBox.SelectedIndex);

				Assert.True(Item.SelectItem(comboBox, 9));
				Assert.True(Item.SelectItem(listBox, 9));
				Assert.Equal(2, comboBox.SelectedIndex);
				Assert.Equal(2, listBox.SelectedIndex);
				// An absent id also returns false, but it clears the selection to -1.
				Assert.False(Item.SelectItem(comboBox, 8));
				Assert.False(Item.SelectItem(listBox, 8));
				Assert.Equal(-1, comboBox.SelectedIndex);
				Assert.Equal(-1, listBox.SelectedIndex);
			}
		}

		[Fact]
		public void InitializeToolRunsOnceOnTheUIThreadAfterASecond() {
			int calls = 0;
			int thread = -1;
			long after = 0;
			bool completedDuringCall = true;
			Stopwatch watch = new Stopwatch();
			InitializeTool tool = null;

			using (Form form = new Form())
			using (System.Windows.Forms.Timer close = new System.Windows.Forms.Timer()) {
				form.Load += delegate {
					watch.Start();
					tool = new InitializeTool(delegate {
						calls++;
						after = watch.ElapsedMilliseconds;
						thread = Thread.CurrentThread.ManagedThreadId;
						// Completed is still false inside the callback and becomes true only after
						// the callback returns.
						completedDuringCall = tool.Completed;
					});
					Assert.False(tool.Completed);
					// The 2.5 s timer outlasts the 900–2000 ms window in which the callback must
					// fire, and then it ends Application.Run.
					close.Interval = 2500;
					close.Tick += delegate { form.Close(); };
					close.Start();
				};
				Application.Run(form);
			}

			Assert.Equal(1, calls);
			Assert.Equal(Thread.CurrentThread.ManagedThreadId, thread);
			Assert.InRange(after, 900, 2000);
			Assert.False(completedDuringCall);
			Assert.True(tool.Completed);
			tool.Dispose();
		}
	}
}
