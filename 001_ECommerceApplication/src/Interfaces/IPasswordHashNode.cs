namespace ECommerce.Application.Interfaces
{
    public interface IPasswordHashNode
    {
        string HashPassword(string password);
        bool VerifyPassword(string password, string hashedPassword);
    }
}
