/*
 * Formats a zero-terminated string into an output buffer, and also manages entries in tables
 * reached through pointers in RAM. The formatting code is a chain of methods that call one another
 * once per character. func_80016194 copies plain characters or parses a '%' directive. The width,
 * '.' and digit methods fill a per-directive record on the stack, and a 45-entry jump table
 * handles the letters 'L' through 'x'. Shared state lives in registers (S3 is the output base, S2
 * the count written) and in stack slots for the format pointer, argument cursor, flags, width and
 * precision.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;

namespace Recompiled {
    public static partial class SoTN_main {

        /// <summary>
        /// Handles one format character, which arrives in A1, with V0 holding the value it is
        /// compared against; each caller shown here sets V0 to 37 ('%'). Any other character is
        /// copied out through func_80016898. For '%', three words at 0x80030000 - 11352 reset the
        /// flags at SP+528, the width at SP+532 and the precision at SP+536. Flag characters are
        /// then consumed until one is not a flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80016194(CpuContext c, IMemory m) {
            // The cast needs the concrete PSMemory behind the IMemory; any other implementation
            // makes it throw.
            PSMemory a = (PSMemory)(object)m;
            if (c.A1 != c.V0) {
            	// V0 becomes the output address S3 + S2, where func_80016898 stores the character.
            	c.V0 = c.S3 + c.S2;
            	func_80016898(c, m);
                return;
            }
            c.V0 = c.S3 + c.S2;
            c.A1 = 2147680256u;
            c.A1 = c.A1 - 11352u;
            c.V0 = a.ReadU32((uint)(c.A1 + 0));
            c.V1 = a.ReadU32((uint)(c.A1 + 4));
            c.A0 = a.ReadU32((uint)(c.A1 + 8));
            a.WriteU32((uint)(c.SP + 528), (uint)(c.V0));
            a.WriteU32((uint)(c.SP + 532), (uint)(c.V1));
            a.WriteU32((uint)(c.SP + 536), (uint)(c.A0));
            // 35 ('#') and 48 ('0') are kept in A2 and V1 for the loop's comparisons; S6, S5 and
            // S4 are compared as they stand in the registers.
            c.A2 = 35u;
            c.V1 = 48u;
  // Each pass moves the format pointer at SP+588 on by one and reads the new character. A0 keeps
  // the pointer from before the step, so A0 + 1 is the address of the character now in A1.
  label_800161B0:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A0 = a.ReadU32((uint)(c.SP + 588));
            c.V0 = c.A0 + 1;
            a.WriteU32((uint)(c.SP + 588), (uint)(c.V0));
            c.A1 = a.ReadU8((uint)(c.A0 + 1));
            // Flag mapping: S6 sets bit 1, S5 bit 2, '#' bit 4 and '0' bit 8. A match with S4
            // instead stores the character itself into byte SP+529, the byte just after the low
            // byte of the flag word.
            if (c.A1 == c.S6) {
                c.V0 = a.ReadU32((uint)(c.SP + 528));
                c.V0 = c.V0 | 1;
                a.WriteU32((uint)(c.SP + 528), (uint)(c.V0));
            } else{
                if (c.A1 == c.S5) {
                    c.V0 = a.ReadU32((uint)(c.SP + 528));
                    c.V0 = c.V0 | 2;
                    a.WriteU32((uint)(c.SP + 528), (uint)(c.V0));
                } else{
                    if (c.A1 == c.S4) {
                        a.WriteU8((uint)(c.SP + 529), (byte)(c.A1));
                    } else{
                        if (c.A1 == c.A2) {
                            c.V0 = a.ReadU32((uint)(c.SP + 528));
                            c.V0 = c.V0 | 4;
                            a.WriteU32((uint)(c.SP + 528), (uint)(c.V0));
                        } else{
                            // A character that is none of the five flags ends the loop, with V0 =
                            // 42 ('*') ready for the width test.
                            if (c.A1 != c.V1) {
                                c.V0 = 42u;
                                goto block_7;
                            }
                            c.V0 = 42u;
                            c.V0 = a.ReadU32((uint)(c.SP + 528));
                            c.V0 = c.V0 | 8;
                            a.WriteU32((uint)(c.SP + 528), (uint)(c.V0));
                        }
                    }
                }
            }
            goto label_800161B0;
  block_7:
            if (c.A1 != c.V0) {
            	c.V0 = c.A1 - 48;
            	func_800162E8(c, m);
                return;
            }
            c.V0 = c.A1 - 48;
            // '*' takes the width from the next argument: the cursor at SP+544 is read and moved
            // on by 4, and the word at its old value is loaded.
            c.V1 = a.ReadU32((uint)(c.SP + 544));
            c.V0 = c.V1 + 4;
            a.WriteU32((uint)(c.SP + 544), (uint)(c.V0));
            c.V0 = a.ReadU32((uint)(c.V1 + 0));
            // A negative width is stored negated and sets flag bit 1, so -7 becomes width 7 with
            // bit 1 on, just as an S6 flag would set it.
            if ( (int)(c.V0) >= 0) {
                a.WriteU32((uint)(c.SP + 532), (uint)(c.V0));
                goto label_8001627C;
            }
            a.WriteU32((uint)(c.SP + 532), (uint)(c.V0));
            c.V1 = a.ReadU32((uint)(c.SP + 528));
            c.V0 = 0u - c.V0;
            a.WriteU32((uint)(c.SP + 532), (uint)(c.V0));
            c.V1 = c.V1 | 1;
            a.WriteU32((uint)(c.SP + 528), (uint)(c.V1));
  label_8001627C:
            c.V0 = c.A0 + 2;
            a.WriteU32((uint)(c.SP + 588), (uint)(c.V0));
            c.A1 = a.ReadU8((uint)(c.A0 + 2));
            c.V0 = 46u;
            func_800162F4(c, m);
                return;

        }


        /// <summary>
        /// Appends one decimal digit to the width: width*4 + width is doubled to make width*10,
        /// then character - 48 is added. With width 1 and '5' (53): 1*4 + 1 = 5, doubled gives 10,
        /// minus 48 plus 53 gives 15. It then reads the next character and returns to
        /// func_800162E8, so the two methods alternate once per digit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_800162AC(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            c.V1 = a.ReadU32((uint)(c.SP + 532));
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 - 48;
            c.V0 = c.V0 + c.A1;
            a.WriteU32((uint)(c.SP + 532), (uint)(c.V0));
            c.V1 = a.ReadU32((uint)(c.SP + 588));
            c.V0 = c.V1 + 1;
            a.WriteU32((uint)(c.SP + 588), (uint)(c.V0));
            c.A1 = a.ReadU8((uint)(c.V1 + 1));
            c.V0 = c.A1 - 48;
            func_800162E8(c, m);
                return;

        }


        /// <summary>
        /// Continues a directive after the width. V0 arrives as character - 48, and as an unsigned
        /// value only '0'..'9' give less than 10, because smaller characters wrap to large values.
        /// A digit goes back to func_800162AC. A '.' reads a precision, either from the arguments
        /// for '*' or digit by digit into SP+536. After that the conversion character is
        /// dispatched, or a '%' is copied.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_800162E8(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            c.V0 = (c.V0 < 10) ? 1u : 0u;
            if (c.V0 != 0) {
            	c.V0 = 46u;
            	func_800162AC(c, m);
                return;
            }
            c.V0 = 46u;
            // Neither a digit nor '.': there is no precision, so control goes straight to the flag
            // fix-up.
            if (c.A1 != c.V0) {
                goto block_10;
            }
            c.A0 = a.ReadU32((uint)(c.SP + 588));
            c.V0 = c.A0 + 1;
            a.WriteU32((uint)(c.SP + 588), (uint)(c.V0));
            c.A1 = a.ReadU8((uint)(c.A0 + 1));
            c.V0 = 42u;
            // After '.', a '*' loads the precision from the next argument, as for the width; any
            // other character enters the digit loop with V0 already holding character - 48.
            if (c.A1 != c.V0) {
                c.V0 = c.A1 - 48;
                goto label_80016354;
            }
            c.V0 = c.A1 - 48;
            c.V1 = a.ReadU32((uint)(c.SP + 544));
            c.V0 = c.V1 + 4;
            a.WriteU32((uint)(c.SP + 544), (uint)(c.V0));
            c.V0 = a.ReadU32((uint)(c.V1 + 0));
            a.WriteU32((uint)(c.SP + 536), (uint)(c.V0));
            c.V0 = c.A0 + 2;
            a.WriteU32((uint)(c.SP + 588), (uint)(c.V0));
            c.A1 = a.ReadU8((uint)(c.A0 + 2));
            goto label_800163AC;
  // Same ×10 accumulation as func_800162AC, but into the precision at SP+536 and looping in place
  // rather than through another method.
  label_80016340:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V1 = a.ReadU32((uint)(c.SP + 536));
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 - 48;
            c.V0 = c.V0 + c.A1;
            a.WriteU32((uint)(c.SP + 536), (uint)(c.V0));
            c.V1 = a.ReadU32((uint)(c.SP + 588));
            c.V0 = c.V1 + 1;
            a.WriteU32((uint)(c.SP + 588), (uint)(c.V0));
            c.A1 = a.ReadU8((uint)(c.V1 + 1));
            c.V0 = c.A1 - 48;
  label_80016354:
            c.V0 = (c.V0 < 10) ? 1u : 0u;
            if (c.V0 != 0) {
                goto label_80016340;
            }
  label_800163AC:
            c.V0 = a.ReadU32((uint)(c.SP + 536));
            if ( (int)(c.V0) >= 0) {
                c.V0 = a.ReadU32((uint)(c.SP + 528));
                c.V0 = c.V0 | 16;
                a.WriteU32((uint)(c.SP + 528), (uint)(c.V0));
            }
  // When bit 1 is set, bit 8 (the '0' flag) is cleared with mask 0xFFFFFFF7. Either way, S1
  // receives the record address SP+528.
  block_10:
            c.V1 = a.ReadU32((uint)(c.SP + 528));
            c.V0 = c.V1 & 1;
            if (c.V0 != 0) {
                goto label_800163F0;
            }
            c.S1 = c.SP + 528;
            goto block_11;
  label_800163F0:
            c.S1 = c.SP + 528;
            c.V0 = 4294967287u;
            c.V0 = c.V1 & c.V0;
            a.WriteU32((uint)(c.SP + 528), (uint)(c.V0));
  block_11:
            c.V1 = c.A1 - 76;
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = (c.V1 < 45) ? 1u : 0u;
            if (c.V0 == 0) {
            	goto label_800164F8;
            }
            c.V0 = c.V1 << 2;
            c.At = 2147549184u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32((uint)(c.At + 1172));
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
  label_800164F8:
            c.V0 = 37u;
            if (c.A1 != c.V0) {
                c.V0 = c.S3 + c.S2;
                goto label_80016958;
            }
            c.V0 = c.S3 + c.S2;
            a.WriteU8((uint)(c.V0), (byte)(c.A1));
            c.S2 = c.S2 + 1;
            c.V1 = a.ReadU32((uint)(c.SP + 588));
            c.V0 = c.V1 + 1;
            a.WriteU32((uint)(c.SP + 588), (uint)(c.V0));
            c.A1 = a.ReadU8((uint)(c.V1 + 1));
            // A zero byte after the literal '%' ends the string; otherwise func_80016194 handles
            // the next character.
            if (c.A1 != 0) {
                c.V0 = 37u;
                func_80016194(c, m);
                return;
            }
            c.V0 = 37u;
  label_80016958:
            c.V0 = c.S3 + c.S2;
            a.WriteU8((uint)(c.V0), (byte)(0));
            c.V0 = c.S2;
            c.RA = a.ReadU32((uint)(c.SP + 580));
            c.S6 = a.ReadU32((uint)(c.SP + 576));
            c.S5 = a.ReadU32((uint)(c.SP + 572));
            c.S4 = a.ReadU32((uint)(c.SP + 568));
            c.S3 = a.ReadU32((uint)(c.SP + 564));
            c.S2 = a.ReadU32((uint)(c.SP + 560));
            c.S1 = a.ReadU32((uint)(c.SP + 556));
            c.S0 = a.ReadU32((uint)(c.SP + 552));
            c.SP = c.SP + 584;
            return;

        }


        /// <summary>
        /// Matches the part of func_800162E8 from the '.' check onward. It is entered after a '*'
        /// width, with A1 holding the following character and V0 = 46. Only the endings differ: a
        /// literal '%' is passed to func_80016938 to advance, and an unknown character to
        /// func_80016958.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_800162F4(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            if (c.A1 != c.V0) {
                goto block_10;
            }
            c.A0 = a.ReadU32((uint)(c.SP + 588));
            c.V0 = c.A0 + 1;
            a.WriteU32((uint)(c.SP + 588), (uint)(c.V0));
            c.A1 = a.ReadU8((uint)(c.A0 + 1));
            c.V0 = 42u;
            if (c.A1 != c.V0) {
                c.V0 = c.A1 - 48;
                goto label_80016354;
            }
            c.V0 = c.A1 - 48;
            c.V1 = a.ReadU32((uint)(c.SP + 544));
            c.V0 = c.V1 + 4;
            a.WriteU32((uint)(c.SP + 544), (uint)(c.V0));
            c.V0 = a.ReadU32((uint)(c.V1 + 0));
            a.WriteU32((uint)(c.SP + 536), (uint)(c.V0));
            c.V0 = c.A0 + 2;
            a.WriteU32((uint)(c.SP + 588), (uint)(c.V0));
            c.A1 = a.ReadU8((uint)(c.A0 + 2));
            goto label_800163AC;
  label_80016340:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V1 = a.ReadU32((uint)(c.SP + 536));
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 - 48;
            c.V0 = c.V0 + c.A1;
            a.WriteU32((uint)(c.SP + 536), (uint)(c.V0));
            c.V1 = a.ReadU32((uint)(c.SP + 588));
            c.V0 = c.V1 + 1;
            a.WriteU32((uint)(c.SP + 588), (uint)(c.V0));
            c.A1 = a.ReadU8((uint)(c.V1 + 1));
            c.V0 = c.A1 - 48;
  label_80016354:
            c.V0 = (c.V0 < 10) ? 1u : 0u;
            if (c.V0 != 0) {
                goto label_80016340;
            }
  label_800163AC:
            c.V0 = a.ReadU32((uint)(c.SP + 536));
            if ( (int)(c.V0) >= 0) {
                c.V0 = a.ReadU32((uint)(c.SP + 528));
                c.V0 = c.V0 | 16;
                a.WriteU32((uint)(c.SP + 528), (uint)(c.V0));
            }
  block_10:
            c.V1 = a.ReadU32((uint)(c.SP + 528));
            c.V0 = c.V1 & 1;
            if (c.V0 != 0) {
                goto label_800163F0;
            }
            c.S1 = c.SP + 528;
            goto block_11;
  label_800163F0:
            c.S1 = c.SP + 528;
            c.V0 = 4294967287u;
            c.V0 = c.V1 & c.V0;
            a.WriteU32((uint)(c.SP + 528), (uint)(c.V0));
  block_11:
            c.V1 = c.A1 - 76;
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = (c.V1 < 45) ? 1u : 0u;
            if (c.V0 == 0) {
            	goto label_800164F8;
            }
            c.V0 = c.V1 << 2;
            c.At = 2147549184u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32((uint)(c.At + 1172));
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
  label_800164F8:
            c.V0 = 37u;
            if (c.A1 != c.V0) {
            	c.V0 = c.S3 + c.S2;
            	func_80016958(c, m);
                return;
            }
            c.V0 = c.S3 + c.S2;
            a.WriteU8((uint)(c.V0), (byte)(c.A1));
            c.S2 = c.S2 + 1;
            func_80016938(c, m);
                return;

        }


        /// <summary>
        /// Stores one ordinary character at the output address in V0, counts it in S2 and moves on
        /// to the next format character.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80016898(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            a.WriteU8((uint)(c.V0), (byte)(c.A1));
            c.S2 = c.S2 + 1;
            func_80016938(c, m);
                return;

        }


        /// <summary>
        /// Pads a field. S2 first grows by S0. If S0 is below V0 (signed), the byte in S4 is
        /// written from S3 + S2 onward until S0 reaches the width, which is reloaded from SP+532 on
        /// each pass. With S0 = 2 and width 5, three bytes are written and S2 grows by 5 in all.
        /// Afterwards it steps to the next format character, as func_80016938 does.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8001690C(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            c.V0 = ((int)(c.S0) < (int)(c.V0)) ? 1u : 0u;
            if (c.V0 == 0) {
                c.S2 = c.S2 + c.S0;
                goto label_80016998;
            }
            c.S2 = c.S2 + c.S0;
            c.V1 = c.S2 + c.S3;
  label_80016948:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            a.WriteU8((uint)(c.V1), (byte)(c.S4));
            c.V1 = c.V1 + 1;
            c.V0 = a.ReadU32((uint)(c.SP + 532));
            c.S0 = c.S0 + 1;
            // S2 is raised once per written byte, the last one on the exit path at label_80016994,
            // so the count stays in step with V1.
            c.V0 = ((int)(c.S0) < (int)(c.V0)) ? 1u : 0u;
            if (c.V0 == 0) {
                goto label_80016994;
            }
            c.S2 = c.S2 + 1;
            goto label_80016948;
  label_80016994:
            c.S2 = c.S2 + 1;
  label_80016998:
            c.V1 = a.ReadU32((uint)(c.SP + 588));
            c.V0 = c.V1 + 1;
            a.WriteU32((uint)(c.SP + 588), (uint)(c.V0));
            c.A1 = a.ReadU8((uint)(c.V1 + 1));
            if (c.A1 != 0) {
            	c.V0 = 37u;
            	func_80016194(c, m);
                return;
            }
            c.V0 = 37u;
            c.V0 = c.S3 + c.S2;
            a.WriteU8((uint)(c.V0), (byte)(0));
            c.V0 = c.S2;
            c.RA = a.ReadU32((uint)(c.SP + 580));
            c.S6 = a.ReadU32((uint)(c.SP + 576));
            c.S5 = a.ReadU32((uint)(c.SP + 572));
            c.S4 = a.ReadU32((uint)(c.SP + 568));
            c.S3 = a.ReadU32((uint)(c.SP + 564));
            c.S2 = a.ReadU32((uint)(c.SP + 560));
            c.S1 = a.ReadU32((uint)(c.SP + 556));
            c.S0 = a.ReadU32((uint)(c.SP + 552));
            c.SP = c.SP + 584;
            return;

        }


        /// <summary>
        /// Advances the format pointer at SP+588 and reads the next character. A non-zero character
        /// restarts func_80016194 with V0 = 37; a zero runs the shared epilogue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80016938(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            c.V1 = a.ReadU32((uint)(c.SP + 588));
            c.V0 = c.V1 + 1;
            a.WriteU32((uint)(c.SP + 588), (uint)(c.V0));
            c.A1 = a.ReadU8((uint)(c.V1 + 1));
            if (c.A1 != 0) {
            	c.V0 = 37u;
            	func_80016194(c, m);
                return;
            }
            c.V0 = 37u;
            c.V0 = c.S3 + c.S2;
            a.WriteU8((uint)(c.V0), (byte)(0));
            c.V0 = c.S2;
            c.RA = a.ReadU32((uint)(c.SP + 580));
            c.S6 = a.ReadU32((uint)(c.SP + 576));
            c.S5 = a.ReadU32((uint)(c.SP + 572));
            c.S4 = a.ReadU32((uint)(c.SP + 568));
            c.S3 = a.ReadU32((uint)(c.SP + 564));
            c.S2 = a.ReadU32((uint)(c.SP + 560));
            c.S1 = a.ReadU32((uint)(c.SP + 556));
            c.S0 = a.ReadU32((uint)(c.SP + 552));
            c.SP = c.SP + 584;
            return;

        }


        /// <summary>
        /// Ends formatting: the zero byte is written but not counted in the length returned in V0,
        /// then the saved registers and the 584-byte frame are released.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80016958(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            c.V0 = c.S3 + c.S2;
            a.WriteU8((uint)(c.V0), (byte)(0));
            c.V0 = c.S2;
            c.RA = a.ReadU32((uint)(c.SP + 580));
            c.S6 = a.ReadU32((uint)(c.SP + 576));
            c.S5 = a.ReadU32((uint)(c.SP + 572));
            c.S4 = a.ReadU32((uint)(c.SP + 568));
            c.S3 = a.ReadU32((uint)(c.SP + 564));
            c.S2 = a.ReadU32((uint)(c.SP + 560));
            c.S1 = a.ReadU32((uint)(c.SP + 556));
            c.S0 = a.ReadU32((uint)(c.SP + 552));
            c.SP = c.SP + 584;
            return;

        }


        /// <summary>
        /// Forwards to address 160 through the dispatcher with 46 in T1, leaving the argument
        /// registers unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void memchr(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            c.T2 = 160u;
            c.T1 = 46u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.T2);
                return;

        }


        /// <summary>
        /// Copies A2 bytes from A1 to A0 and handles overlap by choosing a direction. When the
        /// destination is below the source it copies forward; otherwise it copies backward from the
        /// last byte, so no source byte is overwritten before it is read. A count of zero or less
        /// copies nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void memmove(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            c.V0 = (c.A0 < c.A1) ? 1u : 0u;
            if (c.V0 != 0) {
            	c.V0 = c.A2;
            	goto label_800175F8;
            }
            c.V0 = c.A2;
            if ( (int)(c.V0) > 0) {
                goto label_80017580;
            }
            c.A2 = c.A2 - 1;
            goto label_80017624;
  // Backward copy: A2 becomes count - 1 and both pointers start at the last byte. With count 3,
  // bytes 2, 1 and 0 are copied, and the loop stops after the pass in which the saved index V1 is
  // 0.
  label_80017580:
            c.A2 = c.A2 - 1;
            c.A3 = c.A2 + c.A0;
            c.A1 = c.A2 + c.A1;
  label_80017590:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = a.ReadU8((uint)(c.A1));
            c.A1 = c.A1 - 1;
            c.V1 = c.A2;
            c.A2 = c.A2 - 1;
            a.WriteU8((uint)(c.A3), (byte)(c.V0));
            if ( (int)(c.V1) <= 0) {
                goto label_800175C8;
            }
            c.A3 = c.A3 - 1;
            goto label_80017590;
  label_800175C8:
            c.A3 = c.A3 - 1;
            goto label_80017624;
  // The forward copy uses the same countdown, with V1 holding the index before the decrement, so
  // exactly A2 bytes move.
  label_800175F8:
            if ( (int)(c.V0) <= 0) {
                c.A2 = c.A2 - 1;
                goto label_80017624;
            }
            c.A2 = c.A2 - 1;
  label_80017600:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = a.ReadU8((uint)(c.A1));
            c.A1 = c.A1 + 1;
            c.V1 = c.A2;
            c.A2 = c.A2 - 1;
            a.WriteU8((uint)(c.A0), (byte)(c.V0));
            if ( (int)(c.V1) <= 0) {
                goto label_80017618;
            }
            c.A0 = c.A0 + 1;
            goto label_80017600;
  label_80017618:
            c.A0 = c.A0 + 1;
  // V0 takes A0 as it stands here: the forward path has stepped A0 past the copied bytes, while
  // the backward path has left it unchanged.
  label_80017624:
            c.V0 = c.A0;
            return;

        }


        /// <summary>
        /// Forwards to address 160 with 171 in T1, arguments unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void _card_info(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            c.T2 = 160u;
            c.T1 = 171u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.T2);
                return;

        }


        /// <summary>
        /// Forwards to address 160 with 172 in T1, arguments unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void _card_load(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            c.T2 = 160u;
            c.T1 = 172u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.T2);
                return;

        }


        /// <summary>
        /// Forwards to address 176 with 74 in T1, arguments unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitCARD(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            c.T2 = 176u;
            c.T1 = 74u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.T2);
                return;

        }


        /// <summary>
        /// Forwards to address 176 with 75 in T1, arguments unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void StartCARD(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            c.T2 = 176u;
            c.T1 = 75u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.T2);
                return;

        }


        /// <summary>
        /// Calls _new_card with the caller's A0, then _card_write with the same A0, 63 in A1 and 0
        /// in A2. S0 holds A0 across the first call, so S0 and RA are saved in a 24-byte frame and
        /// restored before returning; V0 is whatever the second call leaves.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void _card_clear(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            c.SP = c.SP - 24;
            a.WriteU32((uint)(c.SP + 16), (uint)(c.S0));
            a.WriteU32((uint)(c.SP + 20), (uint)(c.RA));
            c.S0 = c.A0;
            c.RA = 2147576416u;
            _new_card(c, m);
            c.A0 = c.S0;
            c.A1 = 63u;
            c.A2 = 0u;
            c.RA = 2147576432u;
            _card_write(c, m);
            c.RA = a.ReadU32((uint)(c.SP + 20));
            c.S0 = a.ReadU32((uint)(c.SP + 16));
            c.SP = c.SP + 24;
                return;

        }


        /// <summary>
        /// Forwards to address 176 with 78 in T1, arguments unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void _card_write(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            c.T2 = 176u;
            c.T1 = 78u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.T2);
                return;

        }


        /// <summary>
        /// Forwards to address 176 with 80 in T1, arguments unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void _new_card(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            c.T2 = 176u;
            c.T1 = 80u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.T2);
                return;

        }


        /// <summary>
        /// Sets up and starts entry 1. SetRCnt receives 0xF2000001, whose low 16 bits give index 1,
        /// along with target 65535 and mode bits 8192. Because bits 1, 16 and 4096 are all clear,
        /// SetRCnt writes mode 72 | 256 = 328. StartRCnt then gets the same A0, and RA is kept in a
        /// 24-byte frame across both calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GsInitVcount(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            c.SP = c.SP - 24;
            a.WriteU32((uint)(c.SP + 16), (uint)(c.RA));
            c.A0 = 4060086272u;
            c.A0 = c.A0 | 1;
            c.A1 = 65535u;
            c.A2 = 8192u;
            c.RA = 2147576512u;
            SetRCnt(c, m);
            c.A0 = 4060086272u;
            c.A0 = c.A0 | 1;
            c.RA = 2147576524u;
            StartRCnt(c, m);
            c.RA = a.ReadU32((uint)(c.SP + 16));
            c.SP = c.SP + 24;
                return;

        }


        /// <summary>
        /// Reloads RA from SP+16 and pops 24 bytes, matching the frame layout GsInitVcount uses.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80016ACC(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            c.RA = a.ReadU32((uint)(c.SP + 16));
            c.SP = c.SP + 24;
                return;

        }


        /// <summary>
        /// Configures entry T0 = A0 &amp; 0xFFFF of a table reached through the word at 0x80030000
        /// - 11336, with 16 bytes per entry. An index of 3 or more returns 0 without touching the
        /// table. Otherwise the halfword at +4 is zeroed, A1 is written at +8, a mode built from A2
        /// is written at +4, and V0 = 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetRCnt(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            c.T0 = c.A0 & 65535;
            c.V0 = ((int)(c.T0) < 3) ? 1u : 0u;
            if (c.V0 != 0) {
            	c.A3 = 72u;
            	goto label_80016B28;
            }
            c.A3 = 72u;
            c.V0 = 0u;
            return;
  label_80016B28:
            c.V0 = 2147680256u;
            c.V0 = a.ReadU32((uint)(c.V0 - 11336));
            c.V1 = c.T0 << 4;
            c.V1 = c.V1 + c.V0;
            c.V0 = (c.T0 < 2) ? 1u : 0u;
            a.WriteU16((uint)(c.V1 + 4), (ushort)(0));
            a.WriteU16((uint)(c.V1 + 8), (ushort)(c.A1));
            if (c.V0 != 0) {
                goto label_80016B5C;
            }
            c.V0 = c.A2 & 16;
            goto label_80016BF0;
  label_80016B5C:
            c.V0 = c.A2 & 16;
            if (c.V0 != 0) {
                goto label_80016B90;
            }
            c.V0 = c.A2 & 1;
            goto label_80016BB0;
  label_80016B90:
            c.V0 = c.A2 & 1;
            c.A3 = 73u;
  label_80016BB0:
            if (c.V0 == 0) {
                goto label_80016BCC;
            }
            c.V0 = c.A2 & 4096;
            goto label_80016BD4;
  label_80016BCC:
            c.V0 = c.A2 & 4096;
            c.A3 = c.A3 | 256;
  label_80016BD4:
            goto label_80016C9C;
  label_80016BF0:
            c.V0 = 2u;
            if (c.T0 != c.V0) {
                goto label_80016C68;
            }
            c.V0 = c.A2 & 4096;
            c.V0 = c.A2 & 1;
            if (c.V0 != 0) {
                c.V0 = c.A2 & 4096;
                goto label_80016C34;
            }
            c.V0 = c.A2 & 4096;
            c.A3 = 584u;
  label_80016C34:
            goto label_80016C98;
  label_80016C68:
            c.V0 = c.A2 & 4096;
  label_80016C98:
  label_80016C9C:
            if (c.V0 != 0) {
                goto label_80016CAC;
            }
            c.V1 = c.T0 << 4;
            goto label_80016CC0;
  label_80016CAC:
            c.V1 = c.T0 << 4;
            c.A3 = c.A3 | 16;
  label_80016CC0:
            c.V0 = 1u;
            // The table pointer is read again here, and the final mode replaces the zero written
            // earlier at +4.
            c.A0 = 2147680256u;
            c.A0 = a.ReadU32((uint)(c.A0 - 11336));
            c.V1 = c.V1 + c.A0;
            a.WriteU16((uint)(c.V1 + 4), (ushort)(c.A3));
                return;

        }


        /// <summary>
        /// Writes the mode in A3 to the halfword at V1 + A0 + 4; the caller must already have set
        /// V1 = index*16 and A0 = table base, as SetRCnt's last step does.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80016B68(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            c.V1 = c.V1 + c.A0;
            a.WriteU16((uint)(c.V1 + 4), (ushort)(c.A3));
                return;

        }


        /// <summary>
        /// Returns in V0 the halfword at offset 0 of entry A0 &amp; 0xFFFF in the same
        /// 16-byte-per-entry table that SetRCnt uses; an index of 3 or more returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetRCnt(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            c.V1 = c.A0 & 65535;
            c.V0 = ((int)(c.V1) < 3) ? 1u : 0u;
            if (c.V0 == 0) {
            	goto label_80016CE8;
            }
            c.V1 = c.V1 << 4;
            goto label_80016CF8;
  label_80016CE8:
            c.V1 = c.V1 << 4;
            c.V0 = 0u;
            return;
  label_80016CF8:
            c.V0 = 2147680256u;
            c.V0 = a.ReadU32((uint)(c.V0 - 11336));
            c.V1 = c.V1 + c.V0;
            c.V0 = a.ReadU16((uint)(c.V1 - 0));
                return;

        }


        /// <summary>
        /// Sets bits in the word at offset 4 of the block pointed to by the word at 0x80030000 -
        /// 11340. The bits come from a word table at 0x80030000 - 11332, indexed by (A0 &amp;
        /// 0xFFFF) * 4. V0 ends as 1 when the index is below 3 and 0 otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void StartRCnt(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            c.V0 = c.A0 & 65535;
            c.A0 = c.V0 << 2;
            c.A1 = 2147680256u;
            c.A1 = a.ReadU32((uint)(c.A1 - 11340));
            c.At = 2147680256u;
            c.At = c.At + c.A0;
            c.A0 = a.ReadU32((uint)(c.At - 11332));
            c.V1 = a.ReadU32((uint)(c.A1 + 4));
            c.V0 = ((int)(c.V0) < 3) ? 1u : 0u;
            c.V1 = c.V1 | c.A0;
            a.WriteU32((uint)(c.A1 + 4), (uint)(c.V1));
                return;

        }


        /// <summary>
        /// Clears the bits that StartRCnt sets: the table word is inverted and ANDed into offset 4
        /// of the same block, and V0 is always 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void StopRCnt(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            c.A0 = c.A0 & 65535;
            c.A0 = c.A0 << 2;
            c.A1 = 2147680256u;
            c.A1 = a.ReadU32((uint)(c.A1 - 11340));
            c.At = 2147680256u;
            c.At = c.At + c.A0;
            c.V0 = a.ReadU32((uint)(c.At - 11332));
            c.V1 = a.ReadU32((uint)(c.A1 + 4));
            c.V0 = ~(0u | c.V0);
            c.V0 = c.V0 & c.V1;
            a.WriteU32((uint)(c.A1 + 4), (uint)(c.V0));
            c.V0 = 1u;
                return;

        }

    }

}
