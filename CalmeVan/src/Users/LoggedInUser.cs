/*
 * Wraps the current user: LoggedInUser is itself a DalvitraUser whose name, password, number and
 * security level are copied from a wrapped DalvitraUser, and it re-raises that user's change
 * events as its own. Assigning User unhooks handlers from the old user, copies the fields, fires
 * the change events, then hooks the new user, all under a lock on this instance. SaveConfigToXml
 * and LoadConfigFromXml store the remember flag and, through DalvitraUser.Encrypt and Decrypt, the
 * user's password, restoring the user only when the flag was saved as true.
 */
using System.Xml;
using CalmeVan.Delegates;


namespace CalmeVan.Users
{
    public class LoggedInUser : DalvitraUser
    {

        #region Public Members
        #endregion

        #region Fields
        DalvitraUser _user;
        bool _remeberMe;
        #endregion

        #region Events
        public event delegateUserUIEvent UserChange;
        public event delegateUserUIEvent UserNameChange;
        public event delegateUserUIEvent UserPWChange;
        public event delegateUserUIEvent SecurityLevelChange;
        #endregion

        #region Constructors
        /// <summary>
        /// Leaves User null; nothing is copied or hooked until User is assigned.
        /// </summary>
        public LoggedInUser():base()
        {
            
        }

        /// <summary>
        /// Runs the User setter, so hooking and copying happen as on any later assignment; the
        /// events it fires find no subscribers yet.
        /// </summary>
        public LoggedInUser(DalvitraUser user)
        {
            this.User = user;
        }

        #endregion

        #region Properties
        public DalvitraUser User
        {
            get { return _user; }
            set 
            {
                lock(this)
                {
                    if (_user != null)
                    {
                        // Removing a newly built delegate works because delegates compare equal
                        // when they point at the same method on the same object.
                        _user.SecurityLevelChange -= new delegateUserUIEvent(_user_secuirtyChage);
                        _user.UserNameChange -= new delegateUserUIEvent(_user_nameChange);
                        _user.UserPWChange -= new delegateUserUIEvent(_user_PWChange);
                    }
                    _user = value;
                    // Fields are copied before the events fire, so handlers read the new user's
                    // values; with null, the inherited fields keep what they held.
                    if (_user != null) _user_updateUI(UserNumber);
                    UserChange?.Invoke(UserNumber);
                    SecurityLevelChange?.Invoke(UserNumber);
                    SecurityLevelChange?.Invoke(UserNumber);
                    UserNameChange?.Invoke(UserNumber);
                    UserNameChange?.Invoke(UserNumber);
                    UserPWChange?.Invoke(UserNumber);
                    UserPWChange?.Invoke(UserNumber);
                    if (_user != null)
                    {
                        _user.SecurityLevelChange += new delegateUserUIEvent(_user_secuirtyChage);
                        _user.UserNameChange += new delegateUserUIEvent(_user_nameChange);
                        _user.UserPWChange += new delegateUserUIEvent(_user_PWChange);
                    }
                }
            }
        }

        public bool RemeberMe
        {
            get { return _remeberMe; }
            set 
            {
                lock(this) {
                    _remeberMe = value; 
                }
            }
        }
        #endregion

        #region Methods


        /// <summary>
        /// Copies from _user, so it needs _user to be non-null; the handlers below call it only
        /// while a user is hooked.
        /// </summary>
        void _user_updateUI(int userNum)
        {
            name = _user.name;
            pw = _user.pw;
            _userNum = _user.UserNumber;
            securityLevel = _user.securityLevel;
        }

        /// <summary>
        /// Refreshes the copied fields first, so subscribers see the new name, then raises the
        /// specific event and the general UserChange.
        /// </summary>
        void _user_nameChange(int userNumber)
        {
            _user_updateUI(userNumber);
            UserNameChange?.Invoke(userNumber);
            UserChange?.Invoke(this.UserNumber);
        }

        void _user_PWChange(int userNumber)
        {
            _user_updateUI(userNumber);
            UserPWChange?.Invoke(userNumber);
            UserChange?.Invoke(this.UserNumber);
        }

        void _user_secuirtyChage(int userNumber)
        {
            _user_updateUI(userNumber);
            SecurityLevelChange?.Invoke(userNumber);
            UserChange?.Invoke(this.UserNumber);
        }


        #endregion

        #region Internal Members

        internal override void SaveConfigToXml(XmlTextWriter xmlOut)
        {
            xmlOut.WriteStartElement("LoggedInUser");
            // RemeberMe is always written; the user attributes only when a user is set, and PW is
            // written whatever the flag, though loading reads it back only when the flag is true.
            xmlOut.WriteAttributeString("RemeberMe", _remeberMe.ToString());
            if (_user != null)
            {
                xmlOut.WriteAttributeString("Name", _user.name);
                // Encrypt here and Decrypt in LoadConfigFromXml take the same arguments; they must
                // stay matched or saved passwords will not read back.
                xmlOut.WriteAttributeString("PW",DalvitraUser.Encrypt(_user.pw,"PASSPHRASE_PLACEHOLDER","SALT_PLACEHOLDER","SHA1", 2, "IV_PLACEHOLDER16", 256));
                xmlOut.WriteAttributeString("Level", ((int)_user.securityLevel).ToString());
            }
            xmlOut.WriteEndElement();
        }

        internal override void LoadConfigFromXml(XmlTextReader xmlIn)
        {
            // Expects the reader to sit just before the LoggedInUser element; Read moves onto it,
            // and any other node makes the method do nothing more.
            xmlIn.Read();
            if (xmlIn.Name == "LoggedInUser" && xmlIn.NodeType == XmlNodeType.Element)
            {
                string val = xmlIn.GetAttribute("RemeberMe");
                // bool.Parse accepts the "True" and "False" that bool.ToString writes, in any
                // case; other text throws FormatException.
                if (val != null) RemeberMe = bool.Parse(val);

                if (_remeberMe && xmlIn.GetAttribute("PW") != null)
                {
                    DalvitraUser u = new DalvitraUser();
                    // A missing Level parses as 0, which is SECURITYSTATUS.FULL; non-numeric text
                    // throws FormatException.
                    u.securityLevel = (CalmeVanConstants.SECURITYSTATUS)int.Parse(xmlIn.GetAttribute("Level") ?? "0");
                    u.name = xmlIn.GetAttribute("Name");
                    u.pw = DalvitraUser.Decrypt(xmlIn.GetAttribute("PW"), "PASSPHRASE_PLACEHOLDER", "SALT_PLACEHOLDER", "SHA1", 2, "IV_PLACEHOLDER16", 256);
                    // Assigning through User, not the field, hooks the new user's events and
                    // copies its fields into this object.
                    User = u;
                }

                // Moves the reader past the element, which has only attributes, so the caller
                // continues at the next node.
                xmlIn.Read();
            }
        }

        #endregion

    }
}
