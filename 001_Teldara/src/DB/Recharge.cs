/*
 * Stores one top-up record in Realm, keyed by an integer id, with its amount as text and its
 * timestamp including the UTC offset.
 */
using System;
using Realms;
using Xamarin.Forms;

namespace Teldara.DB
{
    public class Recharge : RealmObject
    {
        [PrimaryKey]
        public int id { get; set; }
        public string montant { get; set; }
        public string commentaires { get; set; }
        public DateTimeOffset date_recharge { get; set; }
    }
}
