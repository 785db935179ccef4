/*
 * Dialog for entering one search entry (alias, display name and URL). It prefills its three text
 * boxes from static Form1 fields on Load and writes them back on close. The write happens only
 * when the Add button set OK and validation passes. Cancel or any other close leaves Form1
 * unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using WinaeroControls;
using WinaeroControls.Classes;

namespace IESearchCustomizer
{
	public class AddDialog : FormEx
	{
		/// <summary>
		/// Set true only in btnAdd_Click; FormClosing uses it to tell an Add close from any other
		/// close.
		/// </summary>
		private bool OK;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private WinaeroControls.GroupBoxEx grpName;
		private WinaeroControls.LabelEx lblSearchName;
		private System.Windows.Forms.TextBox txtSearchName;
		private WinaeroControls.GroupBoxEx grpAlias;
		private WinaeroControls.LabelEx labelEx1;
		private System.Windows.Forms.TextBox txtAlias;
		private WinaeroControls.GroupBoxEx grpURL;
		private WinaeroControls.LabelEx labelEx2;
		private System.Windows.Forms.TextBox txtURL;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private WinaeroControls.ButtonEx btnAdd;
		private WinaeroControls.ButtonEx btnCancel;

		public AddDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Runs both checks even when the first fails, so the user can see two message boxes.
		/// Returns true only if the alias is one or more ASCII letters or digits and the URL
		/// contains "%s". For example, alias "g1" passes, while "g 1" and an empty alias fail.
		/// </summary>
		private bool isValid()
		{
			bool valid = true;

			// First verify the alias is correct, containing only letters and numbers
			Regex r = new Regex("^[0-9A-Z]+$",RegexOptions.IgnoreCase);
			if (!r.IsMatch(this.txtAlias.Text))
			{
				// invalid
				MessageBox.Show(Translator.TranslateMessage("illegal_character", "Please use only letters and numbers for the alias"), Application.ProductName,
								MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				valid = false;
			}

			// Now verify the URL contains the %s.
			if (!txtURL.Text.Contains("%s"))
			{
				// invalid
				MessageBox.Show(Translator.TranslateMessage("missing_search_flag", "Please include the %s portion in your search URL"), Application.ProductName,
								MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				valid = false;
			}
			return valid;
		}

		/// <summary>
		/// Sets OK before DialogResult starts the close, since Mono begins closing a modal form
		/// as soon as a button's DialogResult is set, before its Click runs.
		/// </summary>
		private void btnAdd_Click(object sender, EventArgs e)
		{
			OK = true;
			DialogResult = DialogResult.OK;
		}

		private void AddDialog_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (OK)
			{
				if (!isValid())
				{
					// Clearing OK keeps a later close through Cancel or the close box from saving
					// the rejected values.
					OK = false;
					// Keeps the dialog open with the user's text intact for correction.
					e.Cancel = true;
					return;
				}

				// Runs only after validation, so Form1 never receives a rejected alias or URL.
				Form1.SearchAlias = txtAlias.Text;
				Form1.SearchName = txtSearchName.Text;
				Form1.SearchURL = txtURL.Text;
			}
		}

		private void AddDialog_Load(object sender, EventArgs e)
		{
			// Shows whatever Form1 currently holds when the dialog opens.
			txtAlias.Text = Form1.SearchAlias;
			txtSearchName.Text = Form1.SearchName;
			txtURL.Text = Form1.SearchURL;
		}

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.grpName = new WinaeroControls.GroupBoxEx();
			this.lblSearchName = new WinaeroControls.LabelEx();
			this.txtSearchName = new System.Windows.Forms.TextBox();
			this.grpAlias = new WinaeroControls.GroupBoxEx();
			this.labelEx1 = new WinaeroControls.LabelEx();
			this.txtAlias = new System.Windows.Forms.TextBox();
			this.grpURL = new WinaeroControls.GroupBoxEx();
			this.labelEx2 = new WinaeroControls.LabelEx();
			this.txtURL = new System.Windows.Forms.TextBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.btnAdd = new WinaeroControls.ButtonEx();
			this.btnCancel = new WinaeroControls.ButtonEx();
			this.grpName.SuspendLayout();
			this.grpAlias.SuspendLayout();
			this.grpURL.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpName
			// 
			this.grpName.Controls.Add(this.lblSearchName);
			this.grpName.Controls.Add(this.txtSearchName);
			this.grpName.Dock = System.Windows.Forms.DockStyle.Top;
			this.grpName.Location = new System.Drawing.Point(3, 0);
			this.grpName.Name = "grpName";
			this.grpName.Padding = new System.Windows.Forms.Padding(10, 3, 10, 3);
			this.grpName.Size = new System.Drawing.Size(406, 78);
			this.grpName.TabIndex = 0;
			this.grpName.TabStop = false;
			this.grpName.Text = "Name your search";
			this.grpName.Translated = false;
			this.grpName.TranslatorID = "grpName";
			// 
			// lblSearchName
			// 
			this.lblSearchName.Location = new System.Drawing.Point(10, 39);
			this.lblSearchName.Name = "lblSearchName";
			this.lblSearchName.Size = new System.Drawing.Size(392, 32);
			this.lblSearchName.TabIndex = 1;
			this.lblSearchName.Text = "The search name is not used by Internet Explorer. Use any name as per your conveni" +
    "ence.";
			this.lblSearchName.Translated = false;
			this.lblSearchName.TranslatorID = "lblSearchName";
			// 
			// txtSearchName
			// 
			this.txtSearchName.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtSearchName.Location = new System.Drawing.Point(10, 16);
			this.txtSearchName.Name = "txtSearchName";
			this.txtSearchName.Size = new System.Drawing.Size(386, 20);
			this.txtSearchName.TabIndex = 0;
			// 
			// grpAlias
			// 
			this.grpAlias.Controls.Add(this.labelEx1);
			this.grpAlias.Controls.Add(this.txtAlias);
			this.grpAlias.Dock = System.Windows.Forms.DockStyle.Top;
			this.grpAlias.Location = new System.Drawing.Point(3, 78);
			this.grpAlias.Name = "grpAlias";
			this.grpAlias.Padding = new System.Windows.Forms.Padding(10, 3, 10, 3);
			this.grpAlias.Size = new System.Drawing.Size(406, 78);
			this.grpAlias.TabIndex = 1;
			this.grpAlias.TabStop = false;
			this.grpAlias.Text = "Enter an alias";
			this.grpAlias.Translated = false;
			this.grpAlias.TranslatorID = "grpAlias";
			// 
			// labelEx1
			// 
			this.labelEx1.Location = new System.Drawing.Point(10, 39);
			this.labelEx1.Name = "labelEx1";
			this.labelEx1.Size = new System.Drawing.Size(392, 32);
			this.labelEx1.TabIndex = 2;
			this.labelEx1.Text = "Specify the alias which you will enter in the Internet Explorer\'s address bar to p" +
    "erform the custom search. You can use just a few characters.";
			this.labelEx1.Translated = false;
			this.labelEx1.TranslatorID = "labelEx1";
			// 
			// txtAlias
			// 
			this.txtAlias.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtAlias.Location = new System.Drawing.Point(10, 16);
			this.txtAlias.Name = "txtAlias";
			this.txtAlias.Size = new System.Drawing.Size(386, 20);
			this.txtAlias.TabIndex = 1;
			// 
			// grpURL
			// 
			this.grpURL.Controls.Add(this.labelEx2);
			this.grpURL.Controls.Add(this.txtURL);
			this.grpURL.Dock = System.Windows.Forms.DockStyle.Top;
			this.grpURL.Location = new System.Drawing.Point(3, 156);
			this.grpURL.Name = "grpURL";
			this.grpURL.Padding = new System.Windows.Forms.Padding(10, 3, 10, 3);
			this.grpURL.Size = new System.Drawing.Size(406, 78);
			this.grpURL.TabIndex = 4;
			this.grpURL.TabStop = false;
			this.grpURL.Text = "Enter the search URL";
			this.grpURL.Translated = false;
			this.grpURL.TranslatorID = "grpURL";
			// 
			// labelEx2
			// 
			this.labelEx2.Location = new System.Drawing.Point(10, 39);
			this.labelEx2.Name = "labelEx2";
			this.labelEx2.Size = new System.Drawing.Size(392, 32);
			this.labelEx2.TabIndex = 2;
			this.labelEx2.Text = "Specify the search url of the service you are adding. Do not forget about the %s " +
    "portion of the URL which will be replaced with your search query or search term" +
    ".";
			this.labelEx2.Translated = false;
			this.labelEx2.TranslatorID = "labelEx2";
			// 
			// txtURL
			// 
			this.txtURL.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtURL.Location = new System.Drawing.Point(10, 16);
			this.txtURL.Name = "txtURL";
			this.txtURL.Size = new System.Drawing.Size(386, 20);
			this.txtURL.TabIndex = 1;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 3;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
			this.tableLayoutPanel1.Controls.Add(this.btnAdd, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.btnCancel, 2, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 240);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(406, 32);
			this.tableLayoutPanel1.TabIndex = 5;
			// 
			// btnAdd
			// 
			this.btnAdd.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.btnAdd.Location = new System.Drawing.Point(169, 3);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(114, 26);
			this.btnAdd.TabIndex = 0;
			this.btnAdd.Text = "Add New Search";
			this.btnAdd.Translated = false;
			this.btnAdd.TranslatorID = "btnAdd";
			this.btnAdd.UseElevationIcon = false;
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnCancel.Location = new System.Drawing.Point(289, 3);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(114, 26);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Translated = false;
			this.btnCancel.TranslatorID = "btnCancel";
			this.btnCancel.UseElevationIcon = false;
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// AddDialog
			// 
			this.AcceptButton = this.btnAdd;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(412, 272);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this.grpURL);
			this.Controls.Add(this.grpAlias);
			this.Controls.Add(this.grpName);
			this.MinimumSize = new System.Drawing.Size(428, 311);
			this.Name = "AddDialog";
			this.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Add New Search";
			this.TranslatorID = "AddDialog";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AddDialog_FormClosing);
			this.Load += new System.EventHandler(this.AddDialog_Load);
			this.grpName.ResumeLayout(false);
			this.grpName.PerformLayout();
			this.grpAlias.ResumeLayout(false);
			this.grpAlias.PerformLayout();
			this.grpURL.ResumeLayout(false);
			this.grpURL.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
