
/*
 * Empty internal class whose only member is a parameterless constructor.
 */
using System.Windows.Forms;

namespace DataBaseTemplate.DAL
{
    internal class tbLang
    {
        public tbLang()
        {
        }
    }
}
