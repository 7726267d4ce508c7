/*
 * A tree node stands for one remote device and shows its name as the node text. It keeps that text
 * current by listening to the remote's name-change event. The Remote property setter moves that
 * subscription from the old remote to the new one. The constructor sets Remote and then picks the
 * icon, and Dispose sets Remote to null. Name changes raised off the UI thread are passed to the
 * tree view's thread before the text is updated.
 */
using CalmeVan.Dalvitra_Devices.Remotes;
using System;
using System.Drawing;

namespace PrineLix
{
    /// <summary>
    /// Network tree node for remotes
    /// </summary>
    public class DalvitraNetworkTreeNodeRemote : DalvitraNetworkTreeNode
    {
        #region Forms components
        #endregion 

        #region Members
        protected Iremote _Remote;
        #endregion


        #region Constructors

        /// <summary>
        /// Builds a Remote tree node for an existing and valid Iremote
        /// </summary>
        /// <param name="_remote">The remote for this tree</param>
        public DalvitraNetworkTreeNodeRemote(Iremote _remote) :
                base(_remote.name, ASHLYTREENODETYPE.SUBDEVICE, SUBDEVICETYPE.REMOTE, _remote.serialNumber)
        {
            Remote = _remote;
            updateIcon();
        }
        #endregion

        #region Icon logic

        public override void updateIcon()
        {
            // Only wr5 remotes get an icon here; any other remote type leaves the image indexes
            // unchanged.
            if (this._Remote is wr5)
            {
                this.ImageIndex = 27;
                this.SelectedImageIndex = 27;
            }
        }
        #endregion

        #region DISPOSE HANDLING
        /// <summary>
        /// Disposing method
        /// </summary>
        /// <param name="disposing"></param>
        public override void Dispose(bool disposing)
        {
            // Going through the setter with null detaches the name-change handler before base
            // disposal.
            Remote = null;
            base.Dispose(disposing);
        }
        #endregion DISPOSE HANDLING



        #region properties
        public Iremote Remote
        {
            get
            {
                return _Remote;
            }
            set 
            {
                // Unsubscribing first stops a replaced remote from still renaming this node.
                if (_Remote != null)
                    _Remote.onNameChange -= _wr5Remote_onNameChange;
                _Remote = value;
                if (_Remote != null)
                {
                    this.Text = _Remote.name;
                    _Remote.onNameChange += _wr5Remote_onNameChange;
                }
            }
        }
        #endregion properties


        #region Lister Event Handlers
        private void _wr5Remote_onNameChange()
        {
            if (TreeView != null)
            {
                // Invoke runs the update on the thread that owns the TreeView control.
                if (TreeView.InvokeRequired)
                {
                    TreeView.Invoke(new EventHandler(this._onNameChange));
                }
                else
                    _onNameChange(null, null);
            }
            else
                _onNameChange(null,null);
        }

        /// <summary>
        /// The sender and event arguments are not used, so callers pass null.
        /// </summary>
        private void _onNameChange(object sender, EventArgs e)
        {
            this.Text = _Remote.name;
        }
        #endregion Lister Event Handlers
    }
}
