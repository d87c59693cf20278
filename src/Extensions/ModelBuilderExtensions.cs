/*
 * Applies the relational data-model conventions with PostgreSQL defaults, then gives creation
 * timestamps a database-side default. Caller settings are copied onto the relational options, and
 * each one left null is filled in with snake case, fully qualified primary keys or entity
 * auditing.
 */
using System;
using dalbeVio.Core.Domain.Entities;
using Microsoft.EntityFrameworkCore;
using dalbeVio.Core.Persistence.PostgreSql.Options;
using dalbeVio.Core.Persistence.Relational.Extensions;

namespace dalbeVio.Core.Persistence.PostgreSql.Extensions;

public static class ModelBuilderExtensions
{
    public static ModelBuilder ApplyPostgreSqlDataModelConventions(this ModelBuilder modelBuilder,
        Action<PostgreSqlDataModelConventionOptions>? configureOptions = null
    )
    {
        PostgreSqlDataModelConventionOptions options = new();

        configureOptions?.Invoke(options);

        modelBuilder.ApplyRelationalDataModelConventions(opt =>
        {
            options.CopyTo(opt);

            if (!options.NamingCase.HasValue)
            {
                opt.UseSnakeCase();
            }

            if (!options.FullyQualifiedPrimaryKeysEnabled.HasValue)
            {
                opt.UseFullyQualifiedPrimaryKeys();
            }

            if (!options.EntityAuditingEnabled.HasValue)
            {
                opt.EnableEntityAuditing();
            }
            
            // Copying back lets the loop below see the resolved auditing flag instead of a null
            // one the caller left unset.
            options.CopyFrom(opt);
        });

        foreach (var e in modelBuilder.Model.GetEntityTypes())
        {
            if (options.EntityAuditingEnabled.HasValue)
            {
                if (options.EntityAuditingEnabled.Value && typeof(IEntityTimeMark).IsAssignableFrom(e.ClrType))
                {
                    var prop = e.FindProperty(nameof(IEntityTimeMark.CreatedAt));

                    if (prop is null)
                    {
                        continue;
                    }

                    // Only IEntityTimeMark types with a CreatedAt property get here; inserts that
                    // omit it receive the current UTC time from the database.
                    prop.SetDefaultValueSql("NOW() AT TIME ZONE 'UTC'");
                }
            }
        }

        return modelBuilder;
    }
}
