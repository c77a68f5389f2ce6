/*
 * Holds one record of ten string values, each kept in a private field and exposed through a plain
 * get/set property with no checks, so null, empty or any other text is accepted as given. Dates,
 * the status, the signature and the offline key are all raw text. Nothing here parses, compares or
 * verifies them, so code that reads start_date or expire_date must convert them itself.
 */
using System.Security.Cryptography;

namespace TortaVel
{
    public class Lisense
    {

        private string mProduct;
        private string mPlan;
        private string mEmailId;
        private string mMid;
        private string mSerialNo;
        private string mStartDate;
        private string mExpireDate;
        private string mSignature;
        private string mStatus;
        private string mOffLineKey;

        public string Product
        {
            get
            {
                return mProduct;
            }
            set
            {
                mProduct = value;
            }
        }

        public string Plan
        {
            get
            {
                return mPlan;
            }
            set
            {
                mPlan = value;
            }
        }

        public string email_id
        {
            get
            {
                return mEmailId;
            }
            set
            {
                mEmailId = value;
            }
        }

        public string machine_id
        {
            get
            {
                return mMid;
            }
            set
            {
                mMid = value;
            }
        }

        public string serial_no
        {
            get
            {
                return mSerialNo;
            }
            set
            {
                mSerialNo = value;
            }
        }

        /// <summary>
        /// No date format is enforced, so any string, including an empty one, is stored unchanged.
        /// </summary>
        public string start_date
        {
            get
            {
                return mStartDate;
            }
            set
            {
                mStartDate = value;
            }
        }

        public string expire_date
        {
            get
            {
                return mExpireDate;
            }
            set
            {
                mExpireDate = value;
            }
        }

        public string signature
        {
            get
            {
                return mSignature;
            }
            set
            {
                mSignature = value;
            }
        }

        /// <summary>
        /// STATUS is a free string rather than an enum, so any value can be set and no set of
        /// allowed states exists here.
        /// </summary>
        public string STATUS
        {
            get
            {
                return mStatus;
            }
            set
            {
                mStatus = value;
            }
        }

        public string OffLineKey
        {
            get
            {
                return mOffLineKey;
            }
            set
            {
                mOffLineKey = value;
            }
        }
    }
}
