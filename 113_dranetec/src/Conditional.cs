using System.Windows.Forms;
using Quasario.Designer.Interfaces;
using Quasario.Common.Driver;

namespace dranetec
{
   /// <summary>
   /// Zero is CONDITION_UNKNOWN, so a default-initialized value reads as unknown. The others run 1
   /// through 10 in declaration order, so reordering changes their numbers.
   /// </summary>
   enum Conditional
   {
      CONDITION_UNKNOWN = 0,
      CURRENT_INPUT_EQUAL, // Conditional that test the input selection for equality with a particular number
      CURRENT_INPUT_NOT_EQUAL, // Conditional that test the input selection for inequality with a particular number
      CURRENT_VOLUME_GT, // Conditional that test the display volume for the curent output via greater than
      CURRENT_VOLUME_LT, // Conditional that test the display volume for the curent output via less than
      CURRENT_VOLUME_GTE, // Conditional that test the display volume for the curent output via greater than or equal
      CURRENT_VOLUME_LTE, // Conditional that test the display volume for the curent output via less than or equal
      CURRENT_VOLUME_EQ, // Conditional that test the display volume for the curent output via equal 
      CURRENT_VOLUME_NEQ, // Conditional that test the display volume for the curent output via not equal
      MUTE_IS_ON, // Conditional that tests to see if the display mute on the current output is on
      MUTE_IS_OFF  // Conditional that tests to see if the display mute on the current output is off
   }
}
