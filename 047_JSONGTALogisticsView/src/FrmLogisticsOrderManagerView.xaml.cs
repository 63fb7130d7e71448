/*
 * Holds the per-shop lists of logistics companies that can be chosen, plus the code-behind of the
 * order manager window. The window builds its view model from the rules, orders and shop type it
 * is given, together with its Dispatcher and a close callback. It subscribes the caller's delegate
 * to the view model's NotifySubmited event and binds the view model as DataContext, so the XAML
 * drives the rest. The view model closes the window by calling Close(true).
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using JSON.GTA.ControlLibrary;
using JSON.GTA.API.Contract;

namespace JSON.GTA.Logistics.View
{
    /// <summary>
    /// Each property returns the shared static list itself, so a change made through one property
    /// shows up through the others and for every later caller.
    /// </summary>
    public static class DockedLogisticsCompanys
    {
        private static List<LogisticsCompany> _ali = new List<LogisticsCompany>()
        {
            LogisticsCompany.EMS,
            LogisticsCompany.燕文物流,
            LogisticsCompany.中通快递,
            LogisticsCompany.百世,
            LogisticsCompany.申通,
            LogisticsCompany.安鲜达,
            LogisticsCompany.圆通,
            LogisticsCompany.邮政挂号包裹,
            LogisticsCompany.航空小包,
            LogisticsCompany.日本邮政挂号包裹,
            LogisticsCompany.汇森国际速递,
            LogisticsCompany.神洲数码物流,
            LogisticsCompany.新顺丰,
            LogisticsCompany.SFC美洲专线小包,
            LogisticsCompany.圆通丰玑站点,
            LogisticsCompany.邮政小包普池,
            LogisticsCompany.邮政小包平台,
            LogisticsCompany.邮政小包专线,
            LogisticsCompany.DHL,
            LogisticsCompany.DHL全球会员迎新国际件
        };

        /// <summary>
        /// The second list; every shop property except Ali returns this same instance.
        /// </summary>
        private static List<LogisticsCompany> _ebay = new List<LogisticsCompany>()
        {
			LogisticsCompany.CNE,
			LogisticsCompany.EMS,
            LogisticsCompany.中通快递,
            LogisticsCompany.百世,
            LogisticsCompany.申通,
            LogisticsCompany.中外运,
            LogisticsCompany.安鲜达,
            LogisticsCompany.速尔,
            LogisticsCompany.顺丰陆运,
			LogisticsCompany.美国邮政普通小包,
			LogisticsCompany.大田物流,
			LogisticsCompany.俄罗斯专线,
			LogisticsCompany.新疆邮政,
			LogisticsCompany.特快物流,
			LogisticsCompany.顺丰速运,
			LogisticsCompany.佳成快递,
            LogisticsCompany.德国小包,
			LogisticsCompany.谷歌跨境专线,
			LogisticsCompany.丰通快运,
			LogisticsCompany.全世通物流,
			LogisticsCompany.功夫熊物流,
			LogisticsCompany.法国大包,
			LogisticsCompany.加拿大大包,
			LogisticsCompany.烽火通邮,
			LogisticsCompany.皓翔小包,
			LogisticsCompany.世邦就是力达,
			LogisticsCompany.深圳保大物流,
			LogisticsCompany.深圳邮政小包,
			LogisticsCompany.英国大包挂号,
            LogisticsCompany.邮政国内大包,
			LogisticsCompany.邮政国内小包,
            LogisticsCompany.圆通,
			LogisticsCompany.邮政挂号包裹,
			LogisticsCompany.航空小包,
			LogisticsCompany.日本邮政挂号包裹,
			LogisticsCompany.中国邮政大包,
			LogisticsCompany.捷邦国际物流,
            LogisticsCompany.全峰快递,
			LogisticsCompany.汇森国际速递,
			LogisticsCompany.神洲数码物流,
			LogisticsCompany.新顺丰,
			LogisticsCompany.SFC美洲专线小包,
            LogisticsCompany.韵达,
			LogisticsCompany.中通晶走天下,
			LogisticsCompany.天地华宇,
            LogisticsCompany.圆通丰玑站点,
			LogisticsCompany.中国东方国际航空货运公司,
            LogisticsCompany.中通21中心,
			LogisticsCompany.邮政平邮,
            LogisticsCompany.顺邦,
			LogisticsCompany.TNT全球件,
            LogisticsCompany.邮政小包普池,
            LogisticsCompany.邮政小包平台,
            LogisticsCompany.邮政小包专线,
			LogisticsCompany.DHL,
			LogisticsCompany.DHL全球会员迎新国际件,
			LogisticsCompany.DHL全球会员迎新国际件全球专递,
			LogisticsCompany.UPS经济型,
			LogisticsCompany.UPS标准快递,
        };

        public static List<LogisticsCompany> Ali
        {
            get { return _ali; }
        }

        public static List<LogisticsCompany> Ebay
        {
            get { return _ebay; }
        }

        /// <summary>
        /// TaoBao, DhGate, CNAlibaba, Magento and Wish all return the Ebay list rather than lists
        /// of their own.
        /// </summary>
        public static List<LogisticsCompany> TaoBao
        {
            get { return _ebay; }
        }

        public static List<LogisticsCompany> DhGate
        {
            get { return _ebay; }
        }

        public static List<LogisticsCompany> CNAlibaba
        {
            get { return _ebay; }
        }

        public static List<LogisticsCompany> Magento
        {
            get { return _ebay; }
        }

        public static List<LogisticsCompany> Wish
        {
            get { return _ebay; }
        }
    }


    /// <summary>
    /// FrmLogisticsOrderManagerView.xaml 的交互逻辑
    /// </summary>
    public partial class FrmLogisticsOrderManagerView : BaseWindow
    {
        FrmLogisticsOrderManagerViewModel _frmLogisticsOrderManagerViewModel;
        /// <summary>
        /// notifySubmitedDelegate is attached before DataContext is set, and it stays attached for
        /// as long as the view model holds the event.
        /// </summary>
        public FrmLogisticsOrderManagerView(List<LogisticsRule> logisticsRules, List<LogisticsOrder2> logisticsOrders, ShopType shopType, Action<LogisticsSubmitReslut> notifySubmitedDelegate)
        {
            InitializeComponent();
            // The window's own Dispatcher and Close method are handed over, so the view model
            // needs no other reference to the window.
            _frmLogisticsOrderManagerViewModel = new FrmLogisticsOrderManagerViewModel(logisticsRules, logisticsOrders, shopType, Dispatcher, Close);
            _frmLogisticsOrderManagerViewModel.NotifySubmited += notifySubmitedDelegate;
            this.DataContext = _frmLogisticsOrderManagerViewModel;
        }

        /// <summary>
        /// Closing is conditional: passing false leaves the window open, so the view model's
        /// callback decides whether a finished action ends the dialog.
        /// </summary>
        void Close(bool isClose)
        {
            if (isClose) this.Close();
        }
    }
}
