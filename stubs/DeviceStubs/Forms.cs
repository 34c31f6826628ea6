// Stand-ins for the phone's Microsoft.WindowsCE.Forms.InputPanel (the on-screen keyboard) and
// Microsoft.WindowsMobile.Forms.ChooseContactDialog (the contact chooser: a small window
// listing the contacts of $HOME/.wmdevice/contacts that hold the required property).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsMobile.PocketOutlook;

namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel : Component
    {
        /// <summary>The keyboard's height on the screen.</summary>
        private const int iKeyboardHeight = 80;
        private bool m_bEnabled = false;

        public event EventHandler EnabledChanged;

        public bool Enabled
        {
            get { return m_bEnabled; }
            set
            {
                if (m_bEnabled == value)
                    return;
                m_bEnabled = value;
                if (EnabledChanged != null)
                    EnabledChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>The screen's working area less the keyboard while it shows.</summary>
        public Rectangle VisibleDesktop
        {
            get
            {
                Rectangle rtArea = Screen.PrimaryScreen.WorkingArea;
                // Here the keyboard is a fixed iKeyboardHeight off the bottom of the working area,
                // whereas the device reports the area its shown keyboard leaves.
                if (m_bEnabled)
                    rtArea.Height -= iKeyboardHeight;
                return rtArea;
            }
        }
    }
}

namespace Microsoft.WindowsMobile.Forms
{
    public class ChooseContactDialog
    {
        /// <summary>
        /// HideNew and ChooseContactOnly are never read in this stub, so the chooser never offers a
        /// new contact and never asks for a property.
        /// </summary>
        public bool HideNew;
        public bool ChooseContactOnly;
        public ContactProperty[] RequiredProperties = new ContactProperty[0];
        public Contact SelectedContact;

        public DialogResult ShowDialog()
        {
            List<Contact> contacts = new List<Contact>();
            foreach (Contact contact in Contact.LoadAll())
                if (Array.TrueForAll(RequiredProperties, p => contact.Get(p.ToString()).Length > 0))
                    contacts.Add(contact);

            Form frmChooser = new Form();
            frmChooser.Text = "Contacts";
            frmChooser.ClientSize = new Size(240, 268);
            ListBox lstContacts = new ListBox();
            lstContacts.Dock = DockStyle.Fill;
            foreach (Contact contact in contacts)
                lstContacts.Items.Add(contact.FileAs);
            Button cmdSelect = new Button();
            cmdSelect.Text = "Select";
            cmdSelect.Dock = DockStyle.Bottom;
            cmdSelect.DialogResult = DialogResult.OK;
            frmChooser.Controls.Add(lstContacts);
            frmChooser.Controls.Add(cmdSelect);
            frmChooser.AcceptButton = cmdSelect;
            lstContacts.DoubleClick += delegate { frmChooser.DialogResult = DialogResult.OK; };

            DialogResult result = frmChooser.ShowDialog();
            if (result != DialogResult.OK || lstContacts.SelectedIndex < 0)
                return DialogResult.Cancel;
            SelectedContact = contacts[lstContacts.SelectedIndex];
            return DialogResult.OK;
        }
    }
}
