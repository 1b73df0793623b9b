using ECommerce.Application.AttributeOptionsMst.Response;
using ECommerce.Application.Interfaces;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.AttributeOptionsMst.Queries.AttributeOptionsMst;

/// <summary>
/// Read-only handler. It uses no-tracking queries, so the returned options are detached from the
/// context and edits to them are never saved.
/// </summary>
public sealed class GetAttributeOptionsByAttributeIdQueryHandler
    : IRequestHandler<GetAttributeOptionsByAttributeIdQuery, IReadOnlyList<AttributeOptionsMstResponse>>
{
    private readonly IApplicationDbContext _context;

    /// <summary>
    /// Xử lý câu hỏi hiển thị option theo thuộc tính, giúp các bộ lọc sản phẩm và bảng chỉnh sửa có dữ liệu chính xác.
    /// </summary>
    /// <param name="context">DbContext chia sẻ cho module Attribute.</param>
    public GetAttributeOptionsByAttributeIdQueryHandler(IApplicationDbContext context)
    {
        // The context is shared and owned by the caller. This handler does not dispose it.
        _context = context;
    }

    /// <summary>
    /// Thực thi truy vấn và trả về toàn bộ tùy chọn thuộc thuộc tính yêu cầu, bao gồm cả trạng thái kích hoạt.
    /// </summary>
    /// <param name="request">Request chứa AttributeId và flag IncludeInactive.</param>
    /// <param name="cancellationToken">Mã huỷ.</param>
    /// <returns>Danh sách AttributeOptionsMstResponse theo thứ tự alphabet.</returns>
    public async Task<IReadOnlyList<AttributeOptionsMstResponse>> Handle(
        GetAttributeOptionsByAttributeIdQuery request,
        CancellationToken cancellationToken)
    {
        // The inner join drops options whose attribute row does not exist, even when
        // IncludeInactive is true. Without IncludeInactive, an option is returned only if both it
        // and its attribute are active. Ordering by AttOptionValue happens in the database, so the
        // collation decides the order. An unknown AttributeId gives an empty list, not an error.
        return await _context.AttributeOptionsMsts
            .AsNoTracking()
            .Join(
                _context.AttributeMsts.AsNoTracking(),
                option => option.AttributeId,
                attribute => attribute.AttributeId,
                (option, attribute) => new { option, attribute })
            .Where(item => item.option.AttributeId == request.AttributeId &&
                           (request.IncludeInactive || item.option.IsActive && item.attribute.IsActive))
            .OrderBy(item => item.option.AttOptionValue)
            .Select(item => new AttributeOptionsMstResponse(item.option.AttOptionId)
            {
                AttributeId = item.option.AttributeId,
                AttOptionValue = item.option.AttOptionValue,
                Slug = item.option.Slug,
                IsActive = item.option.IsActive
            })
            .ToListAsync(cancellationToken);
    }
}
