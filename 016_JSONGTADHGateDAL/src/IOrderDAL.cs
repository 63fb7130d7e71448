namespace JSON.GTA.DHGate.DAL
{
    using System;
    using JSON.GTA.API.Contract;
    using JSON.GTA.DHGate.Entity;

    /// <summary>
    /// 订单的数据访问层（DAL）接口
    /// </summary>
    public interface IOrderDAL
    {
        /// <summary>
        /// 根据指定的条件获取国际小包发货单信息。
        /// </summary>
        /// <remarks>
        /// 1、marks的标记匹配条件：多个标记之间为OR的关系，一个创建时间条件；
        /// 2、多个条件之间为AND关系；
        /// </remarks>
        /// <param name="marks">发货单标记</param>
        /// <returns>满足条件的“国际小包发货单”实体对象数组，如果没有满足条件的数据，则返回一个长度为0的数组。</returns>
        DHInvoice[] GetInvoices(MemberMark[] marks);

        /// <summary>
        /// 添加一笔“国际小包发货单”记录（注意：实体对象的ShippingPackages.Items属性会被忽略保存）。
        /// </summary>
        /// <param name="invoice">“国际小包发货单”实体对象</param>
        void Insert(DHInvoice invoice);

        /// <summary>
        /// 更新“国际小包订单”表
        /// 有关联的“国际小包发货单”中的“更新时间”。
        /// </summary>
        /// <param name="invoiceSeqId">发货单内码</param>
        /// <param name="order">国际小包订单信息</param>
        void UpdateOrder(int invoiceSeqId,DHOrder order);

        /// <summary>
        /// 更新“国际小包订单产品”表
        /// </summary>
        /// <param name="orderProduct">订单产品实体对象</param>
        /// <param name="orderId">订单ID</param>
        /// <returns></returns>
        bool UpdateOrderProduct(DHOrderProduct orderProduct, long orderId);


        /// <summary>
        /// 设置发货单的更新时间。
        /// </summary>
        /// <param name="invoiceSeqId">发货单内码</param>
        /// <returns>返回更新日期</returns>
        /// <exception cref="InvaliddhgateSeqIdException">找不到订单的异常。</exception>
        DateTime SetInvoiceUpdateTime(int invoiceSeqId);

        /// <summary>
        /// 预处理订单。
        /// </summary>
        /// <param name="invoiceSeqId">发货单内码</param>
        /// <param name="localStatus">订单本地处理状态</param>
        /// <returns></returns>
        /// <exception cref="InvaliddhgateSeqIdException">找不到发货单的异常。</exception>
        DateTime SetLocalStatus(int invoiceSeqId, DHOrderLocalStatus localStatus);

        /// <summary>
        /// 设置首单输入备注。
        /// </summary>
        /// <param name="invoiceSeqId">发货单内码</param>
        /// <param name="marks">商品标记。最多可以有两个标记</param>
        /// <returns>发货单最后更新时间</returns>
        /// <exception cref="InvaliddhgateSeqIdException">找不到发货单的异常。</exception>
        DateTime SetMarks(int invoiceSeqId, MarkCollection marks);

        /// <summary>
        /// 设置海外仓/大宗用户的收件人姓名。
        /// </summary>
        /// <param name="invoiceSeqId">发货单号</param>
        /// <param name="receiver">收件人信息</param>
        /// <returns>最后更新时间</returns>
        DateTime SetReceiver(int invoiceSeqId, DHReceiver receiver);

        /// <summary>
        /// 更新国际小包发货单的跟踪号、物流公司等信息。
        /// </summary>
        /// <param name="invoiceSeqId">发货单内码</param>
        /// <param name="packageId">包裹ID</param>
        /// <param name="trackingNumber">跟踪号</param>
        /// <param name="shippingType">发货渠道编码</param>
        /// <param name="logisitcsCompany">物流公司名称</param>
        /// <param name="shippingRemark">物流发货备注</param>
        /// <param name="grossWeight">海外仓包裹称重重量</param>
        /// <param name="localRemark">本地备注</param>
        /// <param name="postAccountId">邮局账号信息</param>
        /// <param name="postAccountName">邮局账号名称</param>
        /// <param name="postAccountAddress">邮局账号地址</param>
        /// <param name="returnPostOffice">返回邮局</param>
        /// <returns>最后更新时间</returns>
        /// <exception cref="InvaliddhgateSeqIdException">找不到发货单的异常。</exception>
        DateTime UpdatePackageBasicInfo(int invoiceSeqId, long packageId, string trackingNumber,
            string shippingType, string logisitcsCompany, string shippingRemark, double? grossWeight,
            string localRemark, string postAccountId, string postAccountName, 
            string postAccountAddress, string returnPostOffice);

        /// <summary>
        /// 删除一笔小包发货单（包括小包发货单下的所有订单）
        /// </summary>
        /// <param name="invoice">小包发货单</param>
        void Delete(DHInvoice invoice);

        /// <summary>
        /// 保存发货单。
        /// </summary>
        /// <remarks>
        /// 如果存在发货单，那么进行更新；
        /// 如果不存在，那么进行删除；
        /// 特别，“如果不存在”是根据”存贮时间、操作用户ID、发货单号“如果没有匹配上的条件。
        /// </remarks>
        /// <param name="newInvoices">变更后的发货单列表</param>
        /// <param name="oldInvoices">变更前的发货单列表</param>
        void SaveInvoices(DHInvoice[] newInvoices, DHInvoice[] oldInvoices);

        /// <summary>
        /// 保存发货单底下的包裹信息：添加和删除。先进行删除包裹，再进行添加包裹。
        /// </summary>
        /// <remarks>
        /// 注意：
        /// 删除包裹的处理也有两点需要注意：
        /// 1、处理DHPackage表信息；
        /// 2、处理DHPackageProduct表信息；
        /// 处理DHPackageProduct表直接删除属于此包裹的所有记录；因为之前插入过这个包裹的产品信息，但是
        /// 是否删除不能确定，故而只能清除之前信息，再保存最新的包裹产品。
        /// 
        /// 添加包裹的时候有三个问题需要注意：
        /// 1、把DHPackageProduct中对应的记录的IsDiscard字段（如果是删除包裹操作，会设置为true）更新成IsDiscard=false
        ///    注意：这个操作应该在函数调用的外面完成，因为这样更贴合业务逻辑，显得更合理；函数内只是插入或者更新记录；
        /// 2、把DHPackageProduct的DiscardQty字段记录更新成为最新的保存时候的QTY，则表示“商品数量”被修改；
        ///    如果DHPackageProduct的IsDiscard=false记录不存在，则添加一笔新的记录；
        /// 3、添加包裹的商品到DHPackageProduct时候会忽略岛内仓库存检查
        /// </remarks>
        /// <param name="invoiceSeqId">发货单内码</param>
        /// <param name="addPackages">新增的包裹</param>
        /// <param name="removePackages">移除的包裹</param>
        /// <returns>最后更新时间</returns>
        DateTime SavePackages(int invoiceSeqId, DHPackage[] addPackages, DHPackage[] removePackages);

        /// <summary>
        /// 将小包订单、发货单、包裹状态修改成以发货（更新“小包商品状态”、“小包订单状态”、“小包发货单状态”、“小包包裹状态”的方法）
        /// </summary>
        /// <remarks>
        /// 1、可能会有很多包裹，故而包裹的状态暂时为“待发货”，那么不会修改订单的状态的；只有当包裹没有这个状态了，才会更改订单状态；
        /// </remarks>
        /// <param name="packageProducts">包裹產品列表</param>
        /// <param name="shippingStatus">发货状态</param>
        void UpdatePackageProductShipInfo(DHPackageProduct[] packageProducts, DHShippingStatus shippingStatus, string message);

        /// <summary>
        /// 更新包裹投递次数
        /// </summary>
        /// <param name="packageId">包裹ID</param>
        /// <param name="deliveryCount">本次投递次数</param>
        /// <param name="message">操作日志</param>
        /// <returns></returns>
        bool UpdatePackageDeliveryCount(long packageId, int deliveryCount, string message);
    }
}
