/*
 * Holds a permission's description with Grant and Revoke flags that are never both true; turning
 * one on clears the other.
 */
namespace DrasaVex.Client.Security.Admin.Helpers
{
    public class PermissionDesc
    {
        private bool _grant;
        private bool _revoke;

        public string Description { get; set; }

        public bool Grant
        {
            get
            {
                return _grant;
            }

            set
            {
                var old = _grant;
                _grant = value;
                // The other flag is cleared only on a false-to-true change. Setting a flag false
                // leaves the other unchanged, so both can be false.
                if (!old && _grant)
                {
                    _revoke = false;
                }
            }
        }

        public bool Revoke
        {
            get
            {
                return _revoke;
            }

            set
            {
                var old = _revoke;
                _revoke = value;
                if (!old && _revoke)
                {
                    _grant = false;
                }
            }
        }
    }
}
