/*
 * Exposes the application's Entity Framework Core context to handler code as an interface: one
 * DbSet per domain entity, generic set access, the database facade and the save call. Handlers
 * such as the address commands stage changes on these sets, and nothing reaches the database until
 * SaveChangesAsync runs.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace ECommerce.Application.Interfaces
{
    using ECommerce.Domain.Entities;

    public interface IApplicationDbContext
    {
        /// <summary>
        /// DatabaseFacade gives access to database-level operations such as transactions and raw
        /// SQL.
        /// </summary>
        DatabaseFacade Database { get; }
        DbSet<User> Users { get; }
        DbSet<UserMst> UserMsts { get; }
        DbSet<UserTypeMst> UserTypeMsts { get; }
        DbSet<AddressMst> AddressMsts { get; }
        DbSet<StateMst> StateMsts { get; }
        DbSet<StoreMst> StoreMsts { get; }
        DbSet<CityMst> CityMsts { get; }
        DbSet<CountryMst> CountryMsts { get; }
        DbSet<BrandMst> BrandMsts { get; }
        DbSet<CategoryMst> CategoryMsts { get; }
        DbSet<CouponMst> CouponMsts { get; }
        DbSet<CouponOrderMst> CouponOrderMsts { get; }
        DbSet<CouponProductMst> CouponProductMsts { get; }
        DbSet<CouponCategoryMst> CouponCategoryMsts { get; }
        DbSet<CartMst> CartMsts { get; }
        DbSet<CartItemMst> CartItemMsts { get; }
        DbSet<InventoryMst> InventoryMsts { get; }
        DbSet<OrderMst> OrderMsts { get; }
        DbSet<OrderDetails> OrderDetails { get; }
        DbSet<OrderStatusMst> OrderStatusMsts { get; }
        DbSet<PaymentMst> PaymentMsts { get; }
        DbSet<PaymentTypeMst> PaymentTypeMsts { get; }
        DbSet<ProductMst> ProductMsts { get; }
        DbSet<ProductCategoryMst> ProductCategoryMsts { get; }
        DbSet<ProductImagesMst> ProductImagesMsts { get; }
        DbSet<ProductAttributeMst> ProductAttributeMsts { get; }
        DbSet<AttributeMst> AttributeMsts { get; }
        DbSet<AttributeOptionsMst> AttributeOptionsMsts { get; }
        DbSet<VariantMst> VariantMsts { get; }
        DbSet<VariantOptionMst> VariantOptionMsts { get; }
        DbSet<ReviewMst> ReviewMsts { get; }
        /// <summary>
        /// Returns the set for any entity type, including types without a named property here.
        /// </summary>
        DbSet<TEntity> Set<TEntity>() where TEntity : class;
        /// <summary>
        /// Writes all tracked changes in one call and returns the number of state entries written.
        /// </summary>
        Task<int> SaveChangesAsync(CancellationToken cancellationToken = default);
    }
}
