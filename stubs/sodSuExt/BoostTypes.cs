// Stand-ins for the boost.geometry / boost.numeric / boost.tuples types of the extension's native code: opaque, declared only.
namespace boost
{
    internal struct fb { }
    internal struct fc { }
    internal struct fd { }
}

namespace boost.geometry
{
    internal struct hk { }
    internal struct hy { }
    internal struct kj { }
    internal struct ng { }
    internal struct qq { }
    internal struct ring_identifier { }
    internal struct rm { }
    internal struct ry { }
    internal struct segment_identifier { }
    internal struct sx { }
    internal struct uz { }
}

namespace boost.geometry.detail
{
    internal struct dv { }
    internal struct gx { }
}

namespace boost.geometry.detail.buffer
{
    internal struct buffer_turn_info { }
    internal struct buffered_piece_collection { internal struct piece { } internal struct robust_original { } internal struct robust_turn { } }
    internal struct buffered_ring { }
    internal struct buffered_ring_collection { }
    internal struct hj { }
}

namespace boost.geometry.detail.overlay
{
    internal struct em { }
    internal struct eo { }
    internal struct ex { }
    internal struct mr { }
    internal struct qd { }
    internal struct qr { }
    internal struct rp { }
    internal struct sk { }
    internal struct su { }
    internal struct turn_operation { }
    internal struct turn_operation_index { }
    internal struct ux { }
}

namespace boost.geometry.detail.overlay.sort_by_side
{
    internal struct mf { }
    internal struct mp { }
    internal struct rank_with_rings { }
    internal struct sv { }
    internal struct tm { }
}

namespace boost.geometry.detail.relate
{
    internal struct matrix { }
}

namespace boost.geometry.model
{
    internal struct gw { }
    internal struct multi_polygon { }
    /// <summary>
    /// Empty in this stub. Boost's model::point stores one coordinate per dimension.
    /// </summary>
    internal struct point { }
    internal struct polygon { }
    internal struct ring { }
    internal struct robust_point { }
    internal struct robust_ring { }
    internal struct segment { }
}

namespace boost.geometry.model.d2
{
    /// <summary>
    /// Empty in this stub. Boost's model::d2::point_xy stores its two coordinates.
    /// </summary>
    internal struct point_xy { }
}

namespace boost.geometry.strategy.buffer
{
    internal enum buffer_side_selector { buffer_side_left, buffer_side_right }
    internal struct distance_symmetric { }
    internal struct end_flat { }
}

namespace boost.geometry.strategy.side
{
    internal struct side_by_triangle { internal struct eps_policy { } }
}

namespace boost.geometry.strategy.simplify.detail
{
    internal struct vj { }
}

namespace boost.geometry.strategy.within
{
    internal struct jn { internal struct counter { } }
    internal struct na { internal struct counter { } }
}

namespace boost.iterators
{
    internal struct sc { }
}

namespace boost.iterators.detail
{
    internal struct sw { }
}

namespace boost.numeric
{
    internal enum range_check_result { cInRange, cNegOverflow, cPosOverflow }
}

namespace boost.tuples
{
    internal struct tk { }
    internal struct vc { }
}
