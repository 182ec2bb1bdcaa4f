/*
 * Holds the data for one printed receipt: order, payment, member, contact and table fields, plus
 * item rows in TableList. The TableList setter normalizes the rows as they are assigned, so code
 * that reads the rows later gets the cleaned text.
 */
using Selvania.Common;
using Model;
using System;
using System.Collections.Generic;

namespace MelveLor.Print {
    public class PrintEntity {
        public string TermsOfPayment;
        public decimal order_receivable;
        public string OrderTime;
        public string UserName;
        public string CardNum;
        public double shipping_fee;
        public string PreferentialAmount;
        public string ThisIntegral;
        public string AccumulatedIntegral;

        public string Telephone;
        public string address;
        private List<List<string>> tablelist;


        public List<List<string>> TableList {
            get {
                return tablelist;
            }

            // The incoming lists are kept by reference and changed in place, so the caller's rows
            // change too; the outer list and each row must be non-null.
            set {
                tablelist = value;
                for (int j = 0; j < tablelist.Count; j++) {
                    for (int k = 0; k < tablelist[j].Count; k++) {
                        // Null cells become "" so the currency check below and later readers never
                        // meet null.
                        if (string.IsNullOrEmpty(tablelist[j][k])) {
                            tablelist[j][k] = "";
                        }
                    }
                }
                foreach (var z in tablelist) {
                    // Only rows with a third cell are touched; rows with two or fewer cells are
                    // left unchanged.
                    if (z.Count > 2) {
                        var d = z[2];
                        // Cells already carrying ¥ are skipped, so assigning the same rows again
                        // never adds a second prefix.
                        if (d.IndexOf("¥") >= 0) {
                            continue;
                        } else if (d.IndexOf("¥") < 0) {
                            // The text goes through ToObject<decimal> and is formatted with
                            // "0.##", which drops trailing zeros: a decimal 12.50 is shown as
                            // "¥12.5".
                            z[2] = "¥" + z[2].ToObject<decimal>().ToString("0.##");
                        } else {
                            continue;
                        }
                    }
                }
            }
        }
        public string title;

        public string SellingTimeFormat = "yyyy/MM/dd HH:mm:ss";

        public string cashiers = "管理员";

        public string OrderNo;

        public string remark = "";
        public string TableNo;




    }
}
