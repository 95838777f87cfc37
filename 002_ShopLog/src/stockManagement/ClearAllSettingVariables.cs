/*
 * Declares one static, parameterless method whose body is empty, so calling it changes nothing.
 */
using System.Windows.Forms;

namespace stockManagement
{
    class ClearAllSettingVariables
    {
        public static void clearApplicationSettingVariables()
        {
        
        }
    }
}
