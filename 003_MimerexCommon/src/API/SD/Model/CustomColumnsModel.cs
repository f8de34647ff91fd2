/*
 * A custom table's name and the values Ticket.Create inserts into it.
 */
using System.Collections.Generic;

namespace Mimerex.API.SD.Model
{
    public class CustomColumnsModel
    {
        public List<ColumnValue> ColumnValues { get; set; }
        public string CustomTableName { get; set; }
    }
}
