/*
 * Gives each entity that derives from it shared audit and soft-delete fields, which default to
 * active, not deleted, and creation and modification times taken from DateTime.UtcNow.
 */
using System;

namespace ECommerce.Domain.Common
{
    public abstract class BaseEntity
    {
        public long CreatedBy { get; set; }

        public long ModifiedBy { get; set; }


        public bool IsActive { get; set; } = true;

        public bool IsDeleted { get; set; } = false;

        public DateTime CreatedOn { get; set; } = DateTime.UtcNow;

        public DateTime ModifiedOn { get; set; } = DateTime.UtcNow;

        public DateTime? DeletedOn { get; set; } = null;
    }
}
