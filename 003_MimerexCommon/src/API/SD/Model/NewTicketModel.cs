using Mimerex.API.Common.Model;
using Mimerex.API.Common.Model.Database;

namespace Mimerex.API.SD.Model
{
    public class NewTicketModel
    {
        public tHdTicket Ticket { get; set; }
        public HtmlTextModel Description { get; set; }
        public CustomColumnsModel CustomColumns { get; set; }
        /// <summary>Reads the requester's name and e-mail from tPerson.</summary>
        public bool LoadRequesterData { get; set; }
        /// <summary>Makes an empty subject from the first line of the description.</summary>
        public bool CreateSubjectFromTemplate { get; set; }
        /// <summary>Ticket.Create sends no notification; the caller sends them through the Helpdesk web service.</summary>
        public bool SendNotification { get; set; }
        /// <summary>Leaves custom columns whose value is null to the table's defaults instead of writing NULL.</summary>
        public bool NullColumnsNotSetOnProcess { get; set; }
    }
}
