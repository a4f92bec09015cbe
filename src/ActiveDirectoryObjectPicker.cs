/*
 * Builds a modal dialog that lists the names of the local machine's principals, found with
 * AccountManagement searches, and turns the chosen name into one ADObject qualified with the
 * machine name. The short overload passes its call to the full one and asks for users only. The
 * full overload fills the ListBox before it creates the form, so the searches run and finish while
 * the PrincipalContext is open, before the dialog appears. The context is disposed before the
 * dialog is shown.
 */
using System;
using System.DirectoryServices.AccountManagement;
using System.Windows.Forms;
using EsbConfigurationTool.Properties;
using Microsoft.BizTalk.Configuration;

namespace EsbConfigurationTool
{
    /// <summary>
    /// Lets the user pick one of this machine's users or groups from a list.
    /// </summary>
    public class ActiveDirectoryObjectPicker
    {
        /// <summary>
        /// Flags lets the values combine bitwise, and ShowObjectPicker tests each bit with &amp;.
        /// </summary>
        [Flags]
        public enum ObjectTypes
        {
            Users = 1,
            Groups = 2,
            BuiltInGroups = 4
        }

        public enum Locations
        {
            All
        }

        public ADObject[] ShowObjectPicker(IntPtr owner)
        {
            // Asks for users only, so no groups are listed.
            return this.ShowObjectPicker(owner, Locations.All, ObjectTypes.Users);
        }

        /// <summary>
        /// Shows the principals of the given types in a modal list owned by the control behind owner;
        /// returns the one chosen, or null when the dialog is cancelled.
        /// </summary>
        public ADObject[] ShowObjectPicker(IntPtr owner, Locations locations, ObjectTypes objectTypes)
        {
            // The list holds only the principals' Name strings, and the chosen string is all that
            // comes back.
            ListBox list = new ListBox { Name = "lstObjects", Dock = DockStyle.Fill };
            // ContextType.Machine searches the local machine's account store, not a domain.
            using (PrincipalContext context = new PrincipalContext(ContextType.Machine))
            {
                if ((objectTypes & ObjectTypes.Users) != 0)
                {
                    AddNames(list, new UserPrincipal(context));
                }

                // Either group flag adds the groups. For example, Groups (2) & (2|4) is nonzero,
                // while Users alone (1) & 6 is zero.
                if ((objectTypes & (ObjectTypes.Groups | ObjectTypes.BuiltInGroups)) != 0)
                {
                    // A GroupPrincipal filter with no properties set matches every group in the
                    // context.
                    AddNames(list, new GroupPrincipal(context));
                }
            }

            // Stays null when the dialog is cancelled or nothing is selected.
            string name = null;
            using (Form dialog = new Form())
            {
                FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 32 };
                Button cancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
                Button ok = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK };
                buttons.Controls.AddRange(new Control[] { cancel, ok });
                dialog.Controls.AddRange(new Control[] { list, buttons });
                dialog.Text = Resources.ApplicationName;
                dialog.AcceptButton = ok;
                dialog.CancelButton = cancel;
                dialog.StartPosition = FormStartPosition.CenterParent;

                if (dialog.ShowDialog(Control.FromHandle(owner)) == DialogResult.OK)
                {
                    // The as cast gives null when no item is selected, so OK with no selection is
                    // treated like Cancel.
                    name = list.SelectedItem as string;
                }
            }

            // Choosing "Admins" on machine SRV1 returns a one-element array holding
            // ADObject("Admins", "SRV1\Admins").
            return name == null ? null : new[] { new ADObject(name, Environment.MachineName + "\\" + name) };
        }

        private static void AddNames(ListBox list, Principal queryFilter)
        {
            // Each match is appended in the order the searcher returns it, and duplicate names are
            // not filtered out.
            foreach (Principal principal in new PrincipalSearcher(queryFilter).FindAll())
            {
                list.Items.Add(principal.Name);
            }
        }
    }
}
