using FluentValidation;

namespace ECommerce.Application.AttributeOptionsMst.Queries.AttributeOptionsMst;

public sealed class GetAttributeOptionsByAttributeIdQueryValidator
    : AbstractValidator<GetAttributeOptionsByAttributeIdQuery>
{
    /// <summary>
    /// Đảm bảo request có AttributeId hợp lệ trước khi truy vấn danh sách option, giúp giảm lỗi từ UI filter.
    /// </summary>
    public GetAttributeOptionsByAttributeIdQueryValidator()
    {
        // Zero and negative ids are rejected before the handler runs, since no attribute can match
        // them.
        RuleFor(query => query.AttributeId)
            .GreaterThan(0);
    }
}
