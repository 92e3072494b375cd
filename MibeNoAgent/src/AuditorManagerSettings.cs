/*
 * Holds the two lists of auditor type names that AuditorManager loads. Public types appear in the
 * served auditor list; private types are registered by name but not listed. Both lists start null.
 */
namespace MibeNo
{
    public class AuditorManagerSettings
    {
        public AuditorManagerSettings()
        {
        }

        #region Fields

        private string[] publicAuditorTypes;
        private string[] privateAuditorTypes;

        #endregion

        #region Properties

        public string[] PublicAuditorTypes 
        {
            get { return publicAuditorTypes; }
            set { publicAuditorTypes = value; }
        }

        public string[] PrivateAuditorTypes 
        {
            get { return privateAuditorTypes; }
            set { privateAuditorTypes = value; }
        }

        #endregion
    }
}
