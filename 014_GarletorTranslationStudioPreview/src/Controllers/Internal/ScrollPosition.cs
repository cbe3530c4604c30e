/*
 * Holds the last horizontal and vertical scroll offsets seen for one container, so that a repeated
 * report can be recognized and skipped. Both offsets start at -1, so a first report of (0, 0) does
 * not match.
 */
using Newtonsoft.Json.Linq;

namespace Garletor.TranslationStudio.Preview.UI.Controllers.Internal
{
    public class ScrollPosition
    {
        #region Fields
        private int _x;
        private int _y;
        #endregion Fields

        #region Constructor
        public ScrollPosition()
        {
            _x = -1;
            _y = -1;
        }
        #endregion Constructor

        #region Public methods
        public void Set(int x, int y)
        {
            _x = x;
            _y = y;
        }

        public bool Equals(int x, int y)
        {
            return _x == x && _y == y;
        }
        #endregion Public methods
    }
}
