/*
 * Login account kept outside BaseEntity, so it has its own active flag and timestamps.
 */
namespace ECommerce.Domain.Entities;

/// <summary>
/// Registered login account; keeps its own timestamps instead of BaseEntity's.
/// </summary>
public class User
{
    public long      Id           { get; set; }
    public string    Email        { get; set; } = string.Empty;
    public string    FirstName    { get; set; } = string.Empty;
    public string    LastName     { get; set; } = string.Empty;
    public string    PasswordHash { get; set; } = string.Empty;
    /// <summary>
    /// A new account defaults to the Customer role and to active, with CreatedAt taken in UTC when
    /// the object is built; UpdatedAt stays null until set.
    /// </summary>
    public string    Role         { get; set; } = "Customer";
    public bool      IsActive     { get; set; } = true;
    public DateTime  CreatedAt    { get; set; } = DateTime.UtcNow;
    public DateTime? UpdatedAt    { get; set; }

    public User() { }
}
