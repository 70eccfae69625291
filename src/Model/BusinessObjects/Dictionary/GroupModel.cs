/*
 * Plain data holder for one customer group; UserID links it to a user, and GroupID is a long.
 */
using System;

namespace PelraTo.Application.Model.BusinessObjects.Dictionary
{
    /// <summary>A customer group of one user.</summary>
    public class GroupModel
    {
        public long GroupID { get; set; }
        public string GroupName { get; set; }
        public string Description { get; set; }
        public DateTime RefDate { get; set; }
        public int UserID { get; set; }
    }
}
