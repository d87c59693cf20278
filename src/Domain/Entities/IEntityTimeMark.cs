using System;

namespace dalbeVio.Core.Domain.Entities;

/// <summary>
/// Entities with a creation timestamp; the setter lets conventions or callers assign it.
/// </summary>
public interface IEntityTimeMark
{
    DateTime CreatedAt { get; set; }
}
