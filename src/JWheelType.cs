/*
 * The wheels that JCar drives: the front pair, the back pair or all four.
 */
public enum JWheelType
{
	Front,
	Back,
	All
}
