using Headless;
using Teldara.DB;
using Teldara.Helpers;
using Teldara.Pages;
using Xamarin.Forms;

namespace Teldara.Host
{
    /// <summary>
    /// The top-up by USSD, the phone project's part of RechargeCompte: the page sends the code of
    /// a Mobile Money transfer to the company's number ("145*1*1*amount*number" for TMoney,
    /// "155*1*1*number*amount" for Flooz, without "*" and "#"); this dials it through the phone,
    /// reads the operator's answer as the accessibility service does, keeps the top-up for the
    /// balance page to send to the service (DataBase.SaveRecharge) and tells the page it is over
    /// ("fin_transac").
    /// </summary>
    public sealed class UssdTopUp
    {
        /// <summary>The subscriber; MessagingCenter holds it weakly, so it is kept here.</summary>
        static UssdTopUp current;

        readonly Phone phone;

        UssdTopUp(Phone phone)
        {
            this.phone = phone;
        }

        /// <summary>Answers the page's messages; a new start replaces the earlier subscriber.</summary>
        public static void Register(Phone phone)
        {
            if (current != null)
            {
                MessagingCenter.Unsubscribe<RechargeCompte, string>(current, "transfert_argent_compte");
                MessagingCenter.Unsubscribe<RechargeCompte, string>(current, "transfert_argent_compte_moov");
            }
            current = new UssdTopUp(phone);
            MessagingCenter.Subscribe<RechargeCompte, string>(current, "transfert_argent_compte", current.Transfer);
            MessagingCenter.Subscribe<RechargeCompte, string>(current, "transfert_argent_compte_moov", current.Transfer);
        }

        void Transfer(RechargeCompte page, string code)
        {
            // The page marks the run with RunUssd and leaves the amount in MontantNom.
            if (Settings.RunUssd != "run")
                return;
            var montant = Settings.MontantNom;
            var answer = phone.Dial("*" + code + "#");
            Settings.RunUssd = "";
            Device.BeginInvokeOnMainThread(() =>
            {
                new DataBase().SaveRecharge(montant, answer);
                MessagingCenter.Send(page, "fin_transac");
            });
        }
    }
}
