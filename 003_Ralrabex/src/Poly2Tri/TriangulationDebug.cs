namespace Poly2Tri
{
}
