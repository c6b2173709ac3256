/*
 * Kinds of value a property can hold, from plain numbers to paths and controls.
 */
namespace AppFrameWork
{
    public enum PropertyType
    {
        INT, BOOL, DOUBLE, FLOAT, STRING, OBJECT, DIRECTORY_PATH, FILE_PATH, CONTROL
    }
}
