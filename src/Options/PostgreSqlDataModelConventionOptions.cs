/*
 * Carries the relational convention settings unchanged under a PostgreSQL-specific options type.
 */
using dalbeVio.Core.Persistence.Relational.Options;

namespace dalbeVio.Core.Persistence.PostgreSql.Options;

public class PostgreSqlDataModelConventionOptions : RelationalDataModelConventionOptions
{
    
}
