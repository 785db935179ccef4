/*
 * Drives AddDialog through its Add and Cancel buttons and checks what it shows from, and writes
 * back to, Form1's static fields, along with the messages it raises. Show runs the dialog modally
 * and a timer feeds it one step per tick. CloseMessage captures and dismisses one message box per
 * call, so a check that blocks on a message does not stall the test. Steps that press Add on bad
 * input are queued with BeginInvoke, so later ticks can close each message in turn.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace IESearchCustomizer.Tests
{
	public class AddDialogTests
	{
		private readonly List<string> messages = new List<string>();

		/// <summary>
		/// xUnit builds a new instance for each test, so messages starts empty and the fields are
		/// reset; Saved is compared with these values to prove nothing was written.
		/// </summary>
		public AddDialogTests()
		{
			Form1.SearchName = "Web";
			Form1.SearchAlias = "wk";
			Form1.SearchURL = "http://w/?q=%s";
		}

		[Fact]
		public void CancelShowsFormValuesAndWritesNothing()
		{
			string shown = null;
			DialogResult result = Show(d =>
			{
				// Reading the boxes before Fill shows that the dialog loaded Form1's values when
				// it opened.
				shown = Box(d, "txtSearchName").Text + "|" + Box(d, "txtAlias").Text + "|" + Box(d, "txtURL").Text;
				Fill(d, "Other", "ot", "http://o/?q=%s");
				Click(d, "btnCancel");
			});

			Assert.Equal(DialogResult.Cancel, result);
			Assert.Equal("Web|wk|http://w/?q=%s", shown);
			Assert.Equal("Web|wk|http://w/?q=%s", Saved());
		}

		[Fact]
		public void AddWritesTheThreeValues()
		{
			DialogResult result = Show(d =>
			{
				Fill(d, "Name", "Wk2", "http://n/?q=%s");
				Click(d, "btnAdd");
			});

			Assert.Equal(DialogResult.OK, result);
			Assert.Equal("Name|Wk2|http://n/?q=%s", Saved());
		}

		[Fact]
		public void BadInputShowsBothMessagesAndKeepsTheDialogOpen()
		{
			bool openAfterMessages = false;
			string savedAfterMessages = null;
			// Tick one submits bad input, ticks two and three each close one message, alias first
			// and then URL, and tick four checks that the dialog is still open and Form1 is
			// unchanged before sending valid input.
			DialogResult result = Show(
				AddBadInput,
				MessageShown,
				MessageShown,
				d =>
				{
					openAfterMessages = d.Visible;
					savedAfterMessages = Saved();
					Fill(d, "Name", "wk", "http://n/?q=%s");
					Click(d, "btnAdd");
				});

			Assert.Equal(new[] { "Please use only letters and numbers for the alias", "Please include the %s portion in your search URL" }, messages);
			Assert.True(openAfterMessages);
			Assert.Equal("Web|wk|http://w/?q=%s", savedAfterMessages);
			Assert.Equal(DialogResult.OK, result);
			Assert.Equal("Name|wk|http://n/?q=%s", Saved());
		}

		[Fact]
		public void CancelAfterBadInputClosesWithoutCheckingAgain()
		{
			DialogResult result = Show(
				AddBadInput,
				MessageShown,
				MessageShown,
				d => d.BeginInvoke((Action)(() => Click(d, "btnCancel"))));

			Assert.Equal(DialogResult.Cancel, result);
			// Exactly two messages means Cancel closed the dialog without running the checks
			// again.
			Assert.Equal(2, messages.Count);
			Assert.Equal("Web|wk|http://w/?q=%s", Saved());
		}

		/// <summary>
		/// Shows the dialog modally as Program does, running one step on it each timer tick. Once the steps
		/// are done or one throws, each tick closes a message box that is left, recording it, and then the
		/// dialog, so that a fault fails the test instead of hanging it.
		/// </summary>
		private DialogResult Show(params Action<AddDialog>[] steps)
		{
			using (AddDialog dialog = new AddDialog())
			using (Timer timer = new Timer { Interval = 300 })
			{
				int next = 0;
				bool finishing = false;
				Exception fault = null;
				timer.Tick += (s, e) =>
				{
					try
					{
						if (next < steps.Length)
						{
							steps[next++](dialog);
							return;
						}
					}
					catch (Exception ex)
					{
						fault = ex;
						next = steps.Length;
					}
					// From here on, FormClosing can no longer be cancelled, so the dialog cannot
					// refuse the forced close.
					finishing = true;
					if (!CloseMessage(dialog))
					{
						dialog.BeginInvoke((Action)dialog.Close);
					}
				};
				dialog.Shown += (s, e) => timer.Start();
				// While steps still run, a cancel set by the dialog's own handlers stands; once
				// finishing is set, it is cleared.
				dialog.FormClosing += (s, e) => e.Cancel &= !finishing;
				DialogResult result = dialog.ShowDialog();
				if (fault != null)
				{
					// A fault is rethrown only after ShowDialog returns, so an assertion that
					// failed inside a tick reaches xUnit.
					throw fault;
				}
				return result;
			}
		}

		/// <summary>
		/// Records the text of the open message box (Mono keeps it in an internal property) and closes it.
		/// </summary>
		private bool CloseMessage(AddDialog dialog)
		{
			foreach (Form form in Application.OpenForms)
			{
				// Any other open form is taken to be a message box.
				if (form != dialog)
				{
					messages.Add((string)form.GetType().GetProperty("UIAMessage", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
					form.Close();
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Fails both checks and presses Add without waiting, since the messages block until closed.
		/// </summary>
		private static void AddBadInput(AddDialog dialog)
		{
			Fill(dialog, "Name", "w-k", "http://n/");
			dialog.BeginInvoke((Action)(() => Click(dialog, "btnAdd")));
		}

		private void MessageShown(AddDialog dialog)
		{
			Assert.True(CloseMessage(dialog), "No message box is open.");
		}

		private static TextBox Box(AddDialog dialog, string name)
		{
			return (TextBox)dialog.Controls.Find(name, true)[0];
		}

		private static void Fill(AddDialog dialog, string name, string alias, string url)
		{
			Box(dialog, "txtSearchName").Text = name;
			Box(dialog, "txtAlias").Text = alias;
			Box(dialog, "txtURL").Text = url;
		}

		private static void Click(AddDialog dialog, string name)
		{
			((Button)dialog.Controls.Find(name, true)[0]).PerformClick();
		}

		private static string Saved()
		{
			return Form1.SearchName + "|" + Form1.SearchAlias + "|" + Form1.SearchURL;
		}
	}
}
