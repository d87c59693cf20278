/*
 * Holds nullable convention switches, where null means unset, with helpers that turn each switch
 * on and methods that copy all three values between instances.
 */
namespace dalbeVio.Core.Persistence.Relational.Options;

public enum NamingCase
{
    SnakeCase
}

public class RelationalDataModelConventionOptions
{
    public NamingCase? NamingCase { get; set; }
    public bool? FullyQualifiedPrimaryKeysEnabled { get; set; }
    public bool? EntityAuditingEnabled { get; set; }

    public void UseSnakeCase() => NamingCase = Options.NamingCase.SnakeCase;
    public void UseFullyQualifiedPrimaryKeys() => FullyQualifiedPrimaryKeysEnabled = true;
    public void EnableEntityAuditing() => EntityAuditingEnabled = true;

    public void CopyTo(RelationalDataModelConventionOptions other)
    {
        other.NamingCase = NamingCase;
        other.FullyQualifiedPrimaryKeysEnabled = FullyQualifiedPrimaryKeysEnabled;
        other.EntityAuditingEnabled = EntityAuditingEnabled;
    }

    /// <summary>
    /// Delegates to the source's CopyTo, so null values in the source overwrite this instance's
    /// values too.
    /// </summary>
    public void CopyFrom(RelationalDataModelConventionOptions other) => other.CopyTo(this);
}
