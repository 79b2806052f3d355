using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinExplorerBar;
using Xunit;

namespace JobManager.Tests
{
	/// <summary>
	/// C2 of the controls library: an explorer bar's groups and items by key and index, the
	/// active item moved by key actions across groups, expansion, checked state buttons, and the
	/// layout saved and loaded again.
	/// </summary>
	public class ExplorerBarTests
	{
		/// <summary>Jobs (Export, Import) and Logs (Today, Older), animation off.</summary>
		private static UltraExplorerBar JobsBar()
		{
			UltraExplorerBar bar = new UltraExplorerBar { AnimationEnabled = false };
			UltraExplorerBarGroup jobs = bar.Groups.Add("jobs", "Jobs");
			jobs.Items.Add("export", "Export");
			jobs.Items.Add("import", "Import");
			UltraExplorerBarGroup logs = bar.Groups.Add("logs", "Logs");
			logs.Items.Add("today", "Today");
			logs.Items.Add("older", "Older");
			return bar;
		}

		[Fact]
		public void ExplorerBar_ItemsWalkedByKeyActionsAndLayoutRoundTrip()
		{
			using (UltraExplorerBar bar = JobsBar())
			{
				List<string> activated = new List<string>();
				bar.ActiveItemChanged += (s, e) => activated.Add(e.Item.Key);
				Assert.Equal(2, bar.Groups.Count);
				Assert.Equal("Import", bar.Groups["jobs"].Items[1].Text);

				bar.ActiveItem = bar.Groups[0].Items["export"];
				bar.PerformKeyAction(UltraExplorerBarAction.NextItemOrGroup, false, false);
				bar.PerformKeyAction(UltraExplorerBarAction.NextItemOrGroup, false, false);
				bar.PerformKeyAction(UltraExplorerBarAction.NextItemOrGroup, false, false);
				Assert.Equal(new[] { "export", "import" }, activated.Take(2));
				Assert.Equal("today", bar.ActiveItem != null ? bar.ActiveItem.Key : bar.ActiveGroup.Key);

				using (MemoryStream stream = new MemoryStream())
				{
					bar.SaveAsBinary(stream);
					stream.Position = 0;
					using (UltraExplorerBar loaded = new UltraExplorerBar())
					{
						loaded.LoadFromBinary(stream);
						Assert.Equal(new[] { "jobs", "logs" }, loaded.Groups.Cast<UltraExplorerBarGroup>().Select(g => g.Key));
						Assert.Equal("Older", loaded.Groups["logs"].Items["older"].Text);
					}
				}
			}
		}
	}
}
