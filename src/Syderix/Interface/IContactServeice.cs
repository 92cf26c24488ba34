using FirstOutlookAddIn.Pelmelin.Enity;
using System.Collections.Generic;

namespace FirstOutlookAddIn.Syderix.Interface
{
    /// <summary>
    /// 联系人服务接口
    /// </summary>
    public interface IContactServeice
    {
        /// <summary>
        /// 批量保存联系人到outlook系统
        /// </summary>
        /// <param name="newFolderName"></param>
        /// <param name="contactEntity"></param>
        void SaveFolder(string newFolderName, ContactEntity contactEntity);
        /// <summary>
        /// 删除所有联系人
        /// </summary>
        /// <param name="contactEntity"></param>
        void DelFolder(ContactEntity contactEntity);
        /// <summary>
        /// 返回对象
        /// </summary>
        /// <param name="newFolderName"></param>
        /// <returns></returns>
        List<ContactEntity> GetContactlFolder(string newFolderName);
    }
}
