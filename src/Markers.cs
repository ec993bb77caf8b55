// Own types that callers only name, with no members of their own.

internal class Owner
{
}

internal class ResourceRef
{
}
