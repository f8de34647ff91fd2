/*
 * A tHdTicket row. Ticket.Create fills in the requester name and e-mail, the SLA, the new id and
 * the starting act id.
 */
namespace Mimerex.API.Common.Model.Database
{
    public class tHdTicket
    {
        public int iHdTicketId { get; set; }
        public string sHdTicket { get; set; }
        public int liHdTicketUserPersonId { get; set; }
        public string sHdTicketUser { get; set; }
        public string sHdTicketUserEmail { get; set; }
        public int liHdTicketHdSectionId { get; set; }
        public int liHdTicketSlaId { get; set; }
        public int? liHdTicketStartingActId { get; set; }
    }
}
