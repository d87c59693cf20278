/*
 * Adds an options-builder extension that turns on snake-case naming and returns the same builder
 * so calls can chain.
 */
using EFCore.NamingConventions;
using Microsoft.EntityFrameworkCore;

namespace dalbeVio.Core.Persistence.PostgreSql.Extensions;

public static class DbContextOptionsBuilderExtensions
{
    public static DbContextOptionsBuilder UsePostgreSqlDataModelNamingConvention(this DbContextOptionsBuilder builder)
    {
        builder.UseSnakeCaseNamingConvention();
        return builder;
    }
}
