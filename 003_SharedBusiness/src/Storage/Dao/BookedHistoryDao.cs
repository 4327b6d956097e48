/*
 * Keeps the destination addresses booked on this device in a SQLite file under the local
 * application data folder. The single connection is opened by the first call to Insert, GetAll or
 * DeleteAll, and that first use also creates the table when it is missing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SQLite;

namespace Shared.Business.Storage.Dao
{
    public class BookedHistory
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public string DstAddress { get; set; }
        public DateTime BookedAt { get; set; }
    }

    /// <summary>Destinations booked on this device, in a local SQLite table.</summary>
    public static class BookedHistoryDao
    {
        /// <summary>
        /// Lazy&lt;T&gt; by default builds its value once even when the first calls race, so every
        /// caller shares one connection.
        /// </summary>
        private static readonly Lazy<SQLiteConnection> Connection = new Lazy<SQLiteConnection>(() =>
        {
            var folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create);
            var connection = new SQLiteConnection(Path.Combine(folder, "booked_history.db3"));
            connection.CreateTable<BookedHistory>();
            return connection;
        });

        public static void Insert(string dstAddress)
        {
            Connection.Value.Insert(new BookedHistory { DstAddress = dstAddress, BookedAt = DateTime.Now });
        }

        public static List<BookedHistory> GetAll() => Connection.Value.Table<BookedHistory>().ToList();

        public static void DeleteAll() => Connection.Value.DeleteAll<BookedHistory>();
    }
}
