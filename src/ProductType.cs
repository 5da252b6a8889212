/*
 * The moonshine packs sold in the store.
 */
public enum ProductType
{
	MoonshinePack2500,
	MoonshinePack25000,
	MoonshinePack75000,
	MoonshinePack200000
}
