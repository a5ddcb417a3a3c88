/*
 * Pairs a display name with a value; both are set once by the constructor and cannot be changed
 * from outside the class.
 */
namespace M_busToModbusPeiZhi
{
    /// <summary>
    /// 下拉框的一项：Key 为显示的名称，Value 为对应的值，来自 dataTCP.xml
    /// </summary>
    public class ITems
    {
        public ITems(string name, string value, int ybbh)
        {
            Key = name;
            Value = value;
        }

        public string Key { get; private set; }

        public string Value { get; private set; }
    }
}
