using System.Windows.Forms;

namespace ConfiguratorDGSLight
{
    /// <summary>
    /// Окно справки (справка открывается через help.chm)
    /// </summary>
    public class help : Form
    {
    }
}
