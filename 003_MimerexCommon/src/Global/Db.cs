using System;

namespace Mimerex.Global
{
    public static class Db
    {
        public static object DBNullToNull(object value)
        {
            return value == DBNull.Value ? null : value;
        }
    }
}
