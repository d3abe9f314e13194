/*
 * Saves, updates, deletes and loads Group entities by handing each call to the NHibernate
 * extension methods. Each of those methods opens its own short-lived session, so no state is kept
 * between calls.
 */
using System.Collections.Generic;
using TELSALIA.Cricket.Entities;
using TELSALIA.Cricket.Service.Impl.NHibernate;

namespace TELSALIA.Cricket.Service.Impl
{
    public class GroupService : IGroupService
    {
        public int Add(Group group)
        {
            return (int)group.Add<Group>();
        }

        public void Update(Group group)
        {
            group.Update<Group>();
        }

        public void Delete(int groupId)
        {
            // Delete loads the row and then deletes it, using a separate session for each step. An
            // id with no stored row gives null, and the call then does nothing.
            var group = (Group)groupId.GetById<Group>();

            if (group != null)
            group.Delete<Group>();
        }

        public IEnumerable<Group> GetAll()
        {
            return this.GetAll<Group>();
        }

        public Group GetById(int groupId)
        {
            return (Group)groupId.GetById<Group>();
        }
    
    }
}
