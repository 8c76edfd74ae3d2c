/*
 * Plain recharge data carrier: three decimal amounts and two strings, with no change notification
 * or serialization attribute.
 */
namespace Models.DtoModels
{
    public class MemberIssueRechargeDto
    {
        public decimal addmoney { get; set; }

        public decimal givemoney { get; set; }

        public decimal givepoint { get; set; }

        public string scopeid { get; set; }

        public string memo { get; set; }

    }
}
