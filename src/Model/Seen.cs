/*
 * Defines the Seen table row, keyed by an auto-incremented Id, holding MId and Type.
 */
using Newtonsoft.Json;
using SQLite;
using System;

namespace Melralor.ir.Model
{
    [Table("Seen")]
    public class Seen
    {
        [PrimaryKey, AutoIncrement]
        public int Id { set; get; }
        public int MId { set; get; }
        public int Type { set; get; }
    }
}
