/*
 * Builds a PostgreSQL model for a timestamped entity and checks the names and defaults produced
 * when key prefixing and auditing are left unset or turned off.
 */
using System;
using dalbeVio.Core.Domain.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Xunit;

namespace dalbeVio.Core.Persistence.PostgreSql.Extensions;

public class Order : IEntityTimeMark
{
    public int Id { get; set; }
    public DateTime CreatedAt { get; set; }
}

public class ConventionTests
{
    /// <summary>
    /// The test expects null, meaning both options unset, to give the key column order_id and a UTC
    /// CreatedAt default, while false gives plain id and no default.
    /// </summary>
    [Theory]
    [InlineData(null, "order_id", "NOW() AT TIME ZONE 'UTC'")]
    [InlineData(false, "id", null)]
    public void AppliesConventions(bool? enabled, string keyColumn, string? createdAtSql)
    {
        ModelBuilder modelBuilder = new(new DbContext(new DbContextOptionsBuilder().UseNpgsql().UsePostgreSqlDataModelNamingConvention().Options).GetService<ModelCreationDependencies>().ConventionSetBuilder.CreateConventionSet());
        var order = modelBuilder.Entity<Order>().Metadata;
        // Order is registered first so that the conventions see it.
        modelBuilder.ApplyPostgreSqlDataModelConventions(opt => opt.FullyQualifiedPrimaryKeysEnabled = opt.EntityAuditingEnabled = enabled).FinalizeModel();
        Assert.Equal("order", order.GetTableName());
        Assert.Equal("pk_order", order.FindPrimaryKey()!.GetName());
        Assert.Equal(keyColumn, order.FindProperty("Id")!.GetColumnName());
        Assert.Equal(createdAtSql, order.FindProperty("CreatedAt")!.GetDefaultValueSql());
    }
}
