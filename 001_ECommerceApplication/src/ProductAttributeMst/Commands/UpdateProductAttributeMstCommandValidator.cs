using FluentValidation;

namespace ECommerce.Application.ProductAttributeMst.Commands;

public sealed class UpdateProductAttributeMstCommandValidator : AbstractValidator<UpdateProductAttributeMstCommand>
{
    public UpdateProductAttributeMstCommandValidator()
    {
        // Zero and negative ids fail validation, so an Id of 0 never reaches the handler.
        RuleFor(command => command.Id).GreaterThan(0);
        // A null Entity would make the handler's key assignment throw.
        RuleFor(command => command.Entity).NotNull();
    }
}
