using Microsoft.Office.Interop.Outlook;

namespace FirstOutlookAddIn.Syderix.Interface
{
    /// <summary>
    /// 日历和联系人接口是一个父接口
    /// </summary>
    public interface ICalendarIContacts
    {
        /// <summary>
        /// 判断是否需要创建日程安排文件夹
        /// </summary>
        /// <param name="newCalendarName"></param>
        /// <param name="primaryCalendar"></param>
        /// <returns></returns>
        bool IsneedFolder(string newCalendarName, MAPIFolder primaryCalendar);
    }
}
