/*
 * Assigns a product to a category and carries an IsPrimary flag on that assignment.
 */
using ECommerce.Domain.Common;

namespace ECommerce.Domain.Entities;

public class ProductCategoryMst : BaseEntity
{
    public long PrdId      { get; set; }
    public long CategoryId { get; set; }

    public bool IsPrimary { get; set; }

    public ProductCategoryMst() { }
}
