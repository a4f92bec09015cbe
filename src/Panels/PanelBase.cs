namespace EsbConfigurationTool.Panels
{
    using System;
    using System.Collections.Generic;
    using System.DirectoryServices.AccountManagement;
    using System.IO;
    using System.Net;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Windows.Forms;
    using ApplicationEventArgs;
    using Properties;

    /// <summary>
    /// Base for the tool's panels. It raises the status and validation events the host form listens
    /// to, and it checks user credentials and group membership against the machine or domain store.
    /// </summary>
    public class PanelBase : UserControl
    {
        /// <summary>
        /// Occurs when [execution failed].
        /// </summary>
        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event EventHandler<MessageEventArgs> ExecutionFailed;

        /// <summary>
        /// Occurs when [information changed].
        /// </summary>
        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event EventHandler<MessageEventArgs> InformationChanged;

        /// <summary>
        /// Occurs when [status changed].
        /// </summary>
        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event EventHandler<StatusEventArgs> StatusChanged;

        /// <summary>
        /// Occurs when [validation failed].
        /// </summary>
        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event EventHandler<ValidationEventArgs> ValidationFailed;

        /// <summary>
        /// Gets the panels.
        /// </summary>
        /// <value>The panels.</value>
        public IDictionary<string, UserControl> Panels
        {
            get
            {
                // Valid only while the panel is hosted in an EsbConfiguration form; otherwise the
                // cast fails or ParentForm is null.
                return ((EsbConfiguration) this.ParentForm).Panels;
            }
        }

        public T GetPanel<T>() where T : PanelBase
        {
            // Panels are keyed by type name, so GetPanel<Configuration>() looks up
            // "Configuration". A panel of a different type under that key gives null.
            return this.Panels[typeof (T).Name] as T;
        }

        /// <summary>
        /// Raises the <see cref="InformationChanged"/> event.
        /// </summary>
        /// <param name="args">The <see cref="EsbConfigurationTool.ApplicationEventArgs.MessageEventArgs"/> instance containing the event data.</param>
        protected void OnInformationChanged(MessageEventArgs args)
        {
            // The handler is copied to a local first, so an unsubscribe between the check and the
            // call cannot cause a null call.
            EventHandler<MessageEventArgs> informationChanged = this.InformationChanged;

            if (informationChanged != null)
            {
                informationChanged(this, args);
            }
        }

        /// <summary>
        /// Called when [execution failed].
        /// </summary>
        /// <param name="args">The <see cref="EsbConfigurationTool.ApplicationEventArgs.MessageEventArgs"/> instance containing the event data.</param>
        protected void OnExecutionFailed(MessageEventArgs args)
        {
            EventHandler<MessageEventArgs> executionFailed = this.ExecutionFailed;

            if (executionFailed != null)
            {
                executionFailed(this, args);
            }
        }

        /// <summary>
        /// Raises the <see cref="ValidationFailed"/> event.
        /// </summary>
        /// <param name="args">The <see cref="EsbConfigurationTool.ApplicationEventArgs.ValidationEventArgs"/> instance containing the event data.</param>
        protected void OnValidationFailed(ValidationEventArgs args)
        {
            EventHandler<ValidationEventArgs> validationFailed = ValidationFailed;

            if (validationFailed != null)
            {
                validationFailed(this, args);
            }
        }

        protected void OnStatusChanged(StatusEventArgs args)
        {
            EventHandler<StatusEventArgs> statusChanged = StatusChanged;
            if (statusChanged != null)
            {
                statusChanged(this, args);
            }
        }

        /// <summary>
        /// Validates the credential.
        /// </summary>
        /// <param name="credentials">The credentials.</param>
        /// <returns>True if credentials are valid, False otherwise</returns>
        protected bool ValidateCredential(NetworkCredential credentials)
        {
            return this.ValidateCredential(credentials, null);
        }

        /// <summary>
        /// Validates the credential.
        /// </summary>
        /// <param name="credentials">The credentials.</param>
        /// <param name="groupName">Name of the group.</param>
        /// <returns>True if credentials are valid, False otherwise.</returns>
        protected bool ValidateCredential(NetworkCredential credentials, string groupName)
        {
            // This changes the caller's credential object. "CORP\jo" becomes Domain "CORP" and
            // UserName "jo"; a bare "jo" gets the machine name as its domain.
            NormalizeCredentials(credentials);

            try
            {
                // A domain equal to the machine name validates against the local account store;
                // any other domain uses a domain context.
                using (PrincipalContext context = IsLocalUser(credentials)
                                                      ? new PrincipalContext(ContextType.Machine)
                                                      : new PrincipalContext(ContextType.Domain, credentials.Domain))
                {
                    bool valid = context.ValidateCredentials(credentials.UserName, credentials.Password, context.Options);

                    if (!valid)
                    {
                        this.OnValidationFailed(new ValidationEventArgs(Resources.InvalidCredentialsMessage, this.Name));
                        return false;
                    }

                    // With valid credentials and no group name there is no membership to check.
                    if (string.IsNullOrEmpty(groupName))
                    {
                        return true;
                    }

                    // IsUserMemberOf and GetGroup throw ArgumentException for an unknown or
                    // unresolvable group. That exception is not caught below, so it reaches the
                    // caller.
                    if (!IsUserMemberOf(context, credentials.UserName, groupName))
                    {
                        this.OnValidationFailed(
                            new ValidationEventArgs(
                                string.Format(Thread.CurrentThread.CurrentCulture, Resources.UserNotInRole, groupName), this.Name));
                        return false;
                    }
                }

                return true;
            }
            catch (PrincipalOperationException ex)
            {
                LoggerUtility.LogError(ex);
                this.OnValidationFailed(new ValidationEventArgs(ex.Message, this.Name));
                return false;
            }
        }

        /// <summary>
        /// Opens the ad picker for groups using the BuiltIn and Global types.
        /// </summary>
        /// <param name="control">The control.</param>
        protected void OpenAdPicker(TextBox control)
        {
            this.OpenAdPicker(control, ActiveDirectoryObjectPicker.ObjectTypes.Groups | ActiveDirectoryObjectPicker.ObjectTypes.BuiltInGroups);
        }

        /// <summary>
        /// Opens the ad picker using the specified object types.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="objectTypes">The object types.</param>
        protected void OpenAdPicker(TextBox control, ActiveDirectoryObjectPicker.ObjectTypes objectTypes)
        {
            try
            {
                ActiveDirectoryObjectPicker picker = new ActiveDirectoryObjectPicker();

                // Users alone uses the picker's default call; every other type set passes all
                // locations and the given types.
                Microsoft.BizTalk.Configuration.ADObject[] obj = objectTypes == ActiveDirectoryObjectPicker.ObjectTypes.Users
                    ? picker.ShowObjectPicker(this.Handle)
                    : picker.ShowObjectPicker(
                        this.Handle, ActiveDirectoryObjectPicker.Locations.All, objectTypes);

                // Only a single selection is applied. A cancelled picker (null) or a
                // multi-selection leaves the text box unchanged.
                if (obj != null && obj.Length == 1)
                {
                    // A local group is stored as MACHINE\Name built from the machine name; a
                    // domain group keeps its NT4 form such as DOMAIN\Group.
                    control.Text = IsLocalGroup(obj[0].NT4Name)
                                       ? Path.Combine(Environment.MachineName, obj[0].Name)
                                       : obj[0].NT4Name;
                }
            }
            catch (Exception ex)
            {
                // Picker failures are logged and swallowed, so the control keeps its previous
                // text.
                LoggerUtility.LogError(ex);
                //in case fails to use the Ad Picker dialog
            }
        }

        /// <summary>
        /// Gets the index of the item in the combo box with the specified value.
        /// </summary>
        /// <param name="cbo">The cbo.</param>
        /// <param name="value">The value.</param>
        protected static int GetItemIndex(ComboBox cbo, string value)
        {
            // Returns 0 when no item matches, so a missing value selects the first item. A
            // non-SiteInfo item throws InvalidCastException.
            int index = 0;

            for (int i = 0; i < cbo.Items.Count; i++)
            {
                if (((SiteInfo) cbo.Items[i]).ID == value)
                {
                    index = i;
                    break;
                }
            }

            return index;
        }

        private static bool IsUserMemberOf(PrincipalContext context, string username, string groupName)
        {
            GroupPrincipal group = GetGroup(context, groupName);

            if (group == null)
            {
                throw new ArgumentException(
                    string.Format(Thread.CurrentThread.CurrentCulture,
                                  Resources.InvalidGroupMessage,
                                  groupName));
            }

            UserPrincipal principal = UserPrincipal.FindByIdentity(context, username);

            // An unknown user counts as not a member rather than an error.
            return principal != null && principal.IsMemberOf(group);
        }

        private static void NormalizeCredentials(NetworkCredential credentials)
        {
            // Empty entries are removed, so "\jo" splits to one value and is treated as a local
            // user.
            string[] values = credentials.UserName.Split(new[] {'\\'}, StringSplitOptions.RemoveEmptyEntries);

            if (values.Length == 2)
            {
                credentials.Domain = values[0];
                credentials.UserName = values[1];
            }
            else
            {
                credentials.Domain = Environment.MachineName;
            }
        }

        private static bool IsLocalUser(NetworkCredential credentials)
        {
            return credentials.Domain.Equals(Environment.MachineName, StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsLocalGroup(string group)
        {
            // A name with no backslash, or one whose domain is the machine name, counts as local.
            // "MYPC\Admins" is local on machine MYPC; "CORP\Admins" and "MYPCDOM\Admins" are not.
            return group.IndexOf("\\", StringComparison.OrdinalIgnoreCase) == -1 ||
                   group.StartsWith(Environment.MachineName + "\\", StringComparison.OrdinalIgnoreCase);
        }

        private static GroupPrincipal GetGroup(PrincipalContext context, string groupName)
        {
            try
            {
                PrincipalContext principal;

                if (IsLocalGroup(groupName))
                {
                    principal = new PrincipalContext(ContextType.Machine);
                }
                else
                {
                    string[] values = groupName.Split(new[] {'\\'}, StringSplitOptions.RemoveEmptyEntries);

                    // Only a name made entirely of backslashes splits to nothing, and then the
                    // caller's context is searched.
                    if (values.Length == 0)
                    {
                        principal = context;
                    }
                    else
                    {
                        // "CORP\Admins" searches the CORP domain for "Admins".
                        principal = new PrincipalContext(ContextType.Domain, values[0]);
                        groupName = values[1];
                    }
                }

                return GroupPrincipal.FindByIdentity(principal, groupName);
            }
            catch
            {
                ArgumentException exception =
                    new ArgumentException(string.Format(Thread.CurrentThread.CurrentCulture,
                                                        Resources.InvalidRole,
                                                        groupName));
                LoggerUtility.LogError(exception);
                throw exception;
            }
        }
    }
}
