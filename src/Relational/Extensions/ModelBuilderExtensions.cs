/*
 * Rewrites table and column names of entity types already in the model, per options set through an
 * optional callback: key columns may take the class name as prefix, and names may become snake
 * case.
 */
using System;
using System.Globalization;
using dalbeVio.Core.Persistence.Relational.Options;
using EFCore.NamingConventions.Internal;
using Microsoft.EntityFrameworkCore;

namespace dalbeVio.Core.Persistence.Relational.Extensions;

public static class ModelBuilderExtensions
{
    public static ModelBuilder ApplyRelationalDataModelConventions(this ModelBuilder modelBuilder, Action<RelationalDataModelConventionOptions>? configureOptions = null)
    {
        RelationalDataModelConventionOptions options = new();

        configureOptions?.Invoke(options);

        SnakeCaseNameRewriter rewriter = new(CultureInfo.InvariantCulture);

        foreach (var e in modelBuilder.Model.GetEntityTypes())
        {
            // Unset options count as off. The prefix is applied before snake casing, so Order's
            // key first becomes OrderId and then order_id.
            if (options.FullyQualifiedPrimaryKeysEnabled == true && e.FindDeclaredProperty("Id") is { } id && id.IsPrimaryKey())
            {
                id.SetColumnName(e.ClrType.Name + "Id");
            }

            if (options.NamingCase == NamingCase.SnakeCase)
            {
                // The name is set on the root type, so a hierarchy shares one table.
                e.GetRootType().SetTableName(e.GetRootType().GetTableName() is { } table ? rewriter.RewriteName(table) : null);

                foreach (var prop in e.GetProperties())
                {
                    prop.SetColumnName(rewriter.RewriteName(prop.GetColumnName()));
                }
            }
        }

        return modelBuilder;
    }
}
