/*
 * Routines that read and write words and halfwords at fixed addresses through PSMemory, passing
 * arguments and results in CpuContext register fields. func_800F0CD8_Impl tests a pair of signed
 * words (at 2148073472+29680 and +29684) against bounds stored near 2147942400+12464..12492. When
 * a bound is crossed it calls SetNextRoomToLoad; if that call returns zero it clamps the pair
 * instead. It then derives two halfword offsets, at 12430 and 12434. func_800F14CC seeds the
 * halfwords at 13274 and 13278, either from constants or from a 10-byte table entry, while
 * func_800F1424 toggles bits from an input halfword and func_800F16D0 hands off to RandoPatch
 * after a pre-hook. The two methods that call SetNextRoomToLoad spill RA and the S registers they
 * use to a stack frame and restore them on every exit.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
namespace Recompiled
{
   public static partial class SoTN_dra
   {
      /// <summary>
      /// A0, kept in S2, acts as a flag: when it is zero every bound check is skipped and only the
      /// offset work from L3 onward runs. V0 is 0 on exits through L5 or L8; on early exits after a
      /// call it still holds what SetNextRoomToLoad returned.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void func_800F0CD8_Impl(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
      {
         // m must be a PSMemory; any other IMemory makes this cast throw InvalidCastException.
         PSMemory ps = (PSMemory)m;
         // A nonzero word at 2148073472+29720 skips the whole bound block and jumps to L2.
         c.V0 = 2148073472u;
         c.V0 = ps.ReadU32(c.V0 + 29720u);
         // Opens a 48-byte frame whose slots 32..44 hold S0, S1, S2 and RA; every path ends at L9,
         // which reloads them and pops the frame.
         c.SP = c.SP - 48u;
         ps.WriteU32(c.SP + 40u, c.S2);
         // The caller's A0 is kept in S2 because A0 is reused for call arguments below.
         c.S2 = c.A0;
         ps.WriteU32(c.SP + 44u, c.RA);
         ps.WriteU32(c.SP + 36u, c.S1);
         if (c.V0 != 0u)
         {
            // S0 is saved on both branches so that L9 can restore it whichever way control went.
            ps.WriteU32(c.SP + 32u, c.S0);
         }
         else
         {
            ps.WriteU32(c.SP + 32u, c.S0);
            // When the word at 31896 equals 2, the bounds are ignored: the call target comes from
            // the halfwords at 13274 and 13278, and the call always runs.
            c.V1 = 2148073472u;
            c.V1 = ps.ReadU32(c.V1 + 31896u);
            c.V0 = 2u;
            if (c.V1 == c.V0)
            {
               c.S0 = 2147942400u;
               c.S0 = c.S0 + 13274u;
               c.A0 = ps.ReadU16(c.S0);
               c.V0 = 2147942400u;
               c.V0 = ps.ReadU32(c.V0 + 12464u);
               c.A1 = 2147942400u;
               c.A1 = ps.ReadU16(c.A1 + 13278u);
               // The shift pair yields bits 8..15 of the halfword as a signed byte: 896
               // (3*256+128) gives 3, and 65408 gives -1.
               c.A0 = c.A0 << (int)(16);
               c.A0 = (uint)((int)c.A0 >> (int)24);
               // That byte plus the word at 12464 forms A0; A1 is built the same way from 13278
               // and the word at 12468.
               c.A0 = c.A0 + c.V0;
               c.A1 = c.A1 << (int)(16);
               c.V0 = 2147942400u;
               c.V0 = ps.ReadU32(c.V0 + 12468u);
               c.A1 = (uint)((int)c.A1 >> (int)24);
               c.A1 = c.A1 + c.V0;
               {
                  c.RA = 2148470096u;
                  SetNextRoomToLoad(c, m);
               }
               // S0 was set to the 13274 address before the call; the bytes read here go to L0,
               // which stores them at 2148728832+30144 and +30148.
               c.V1 = ps.ReadU8(c.S0);
               c.A0 = 2147942400u;
               c.A0 = ps.ReadU8(c.A0 + 13278u);
            }
            else
            {
               // With the S2 flag zero, go straight to L3 and leave the pair unchecked.
               if (c.S2 == 0u)
               {
                  goto L3;
               }
               // Lower horizontal bound: a signed test of the word at 29680 against the word at
               // 12480.
               c.S0 = 2147942400u;
               c.S0 = c.S0 + 12480u;
               c.V0 = 2148073472u;
               c.V0 = ps.ReadU32(c.V0 + 29680u);
               c.V1 = ps.ReadU32(c.S0);
               c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
               if (c.V0 != 0u)
               {
                  c.A0 = 2147942400u;
                  c.A0 = ps.ReadU32(c.A0 + 12464u);
                  c.A1 = 2148073472u;
                  c.A1 = ps.ReadU32(c.A1 + 29684u);
                  c.V0 = 2147942400u;
                  c.V0 = ps.ReadU32(c.V0 + 12468u);
                  // A0 is the word at 12464 minus one; A1 is the word at 29684 shifted right by 8
                  // (signed, so 1300 gives 5 and -512 gives -2) plus the word at 12468.
                  c.A0 = c.A0 - 1u;
                  c.A1 = (uint)((int)c.A1 >> (int)8);
                  c.A1 = c.A1 + c.V0;
                  {
                     c.RA = 2148470200u;
                     SetNextRoomToLoad(c, m);
                  }
                  // A zero result clamps instead. A nonzero result writes 1 to halfword 12184 and
                  // passes the 13274 value plus 256 to L0.
                  if (c.V0 == 0u)
                  {
                     c.V1 = 1u;
                  }
                  else
                  {
                     c.V1 = 1u;
                     c.At = 2147942400u;
                     ps.WriteU16(c.At + 12184u, (ushort)(c.V1 & 0xFFFFu));
                     c.V1 = 2147942400u;
                     c.V1 = (uint)(short)ps.ReadU16(c.V1 + 13274u);
                     c.A0 = 2147942400u;
                     c.A0 = (uint)(short)ps.ReadU16(c.A0 + 13278u);
                     c.V1 = c.V1 + 256u;
                     goto L0;
                  }
                  // Clamp: the word at 29680 takes the bound's value and halfword 13274 is zeroed.
                  c.V0 = ps.ReadU32(c.S0);
                  c.At = 2147942400u;
                  ps.WriteU16(c.At + 13274u, (ushort)(0u & 0xFFFFu));
                  c.At = 2148073472u;
                  ps.WriteU32(c.At + 29680u, c.V0);
               }
               // Upper bound at 12488: only values strictly below it skip to L2, so equality
               // counts as a crossing.
               c.S0 = 2147942400u;
               c.S0 = c.S0 + 12488u;
               c.V0 = 2148073472u;
               c.V0 = ps.ReadU32(c.V0 + 29680u);
               c.V1 = ps.ReadU32(c.S0);
               c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
               if (c.V0 != 0u)
               {
                  goto L2;
               }
               c.A0 = 2147942400u;
               c.A0 = ps.ReadU32(c.A0 + 12472u);
               c.A1 = 2148073472u;
               c.A1 = ps.ReadU32(c.A1 + 29684u);
               c.V0 = 2147942400u;
               c.V0 = ps.ReadU32(c.V0 + 12468u);
               // Mirrors the lower case, using the word at 12472 plus one.
               c.A0 = c.A0 + 1u;
               c.A1 = (uint)((int)c.A1 >> (int)8);
               c.A1 = c.A1 + c.V0;
               {
                  c.RA = 2148470336u;
                  SetNextRoomToLoad(c, m);
               }
               // A zero result goes to L1: 29680 becomes the bound minus one (2048 gives 2047) and
               // halfword 13274 becomes 255.
               if (c.V0 == 0u)
               {
                  c.V1 = 1u;
                  goto L1;
               }
               // A nonzero result writes 1 to 12184 and passes the 13274 value minus 256 to L0.
               c.V1 = 1u;
               c.At = 2147942400u;
               ps.WriteU16(c.At + 12184u, (ushort)(c.V1 & 0xFFFFu));
               c.V1 = 2147942400u;
               c.V1 = (uint)(short)ps.ReadU16(c.V1 + 13274u);
               c.A0 = 2147942400u;
               c.A0 = (uint)(short)ps.ReadU16(c.A0 + 13278u);
               c.V1 = c.V1 - 256u;
            }
         L0: ;
            // L0 is shared by the mode-2 path and both horizontal crossings. It stores V1 and A0
            // at 30144 and 30148 and exits with V0 unchanged.
            c.At = 2148728832u;
            ps.WriteU32(c.At + 30144u, c.V1);
            c.At = 2148728832u;
            ps.WriteU32(c.At + 30148u, c.A0);
            goto L9;
         L1: ;
            c.V0 = ps.ReadU32(c.S0);
            c.V1 = 255u;
            c.At = 2147942400u;
            ps.WriteU16(c.At + 13274u, (ushort)(c.V1 & 0xFFFFu));
            c.V0 = c.V0 - 1u;
            c.At = 2148073472u;
            ps.WriteU32(c.At + 29680u, c.V0);
         }
      L2: ;
         c.V0 = 2148073472u;
         // L2: a nonzero word at 29732 skips both vertical checks.
         c.V0 = ps.ReadU32(c.V0 + 29732u);
         if (c.V0 == 0u)
         {
            c.S0 = 2147942400u;
            c.S0 = c.S0 + 12484u;
            c.V0 = ps.ReadU32(c.S0);
            c.V1 = 2148073472u;
            c.V1 = ps.ReadU32(c.V1 + 29684u);
            // Top bound: a crossing when 29684 is below the word at 12484 plus 4. With 12484 at 0,
            // a value of 3 crosses and 4 does not.
            c.V0 = c.V0 + 4u;
            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V1 != 0u)
            {
               c.A0 = 2148073472u;
               c.A0 = ps.ReadU32(c.A0 + 29680u);
               c.V0 = 2147942400u;
               c.V0 = ps.ReadU32(c.V0 + 12464u);
               c.A1 = 2147942400u;
               c.A1 = ps.ReadU32(c.A1 + 12468u);
               // A0 is the word at 29680 shifted right by 8 plus the word at 12464; A1 is the word
               // at 12468 minus one.
               c.A0 = (uint)((int)c.A0 >> (int)8);
               c.A0 = c.A0 + c.V0;
               c.A1 = c.A1 - 1u;
               {
                  c.RA = 2148470520u;
                  SetNextRoomToLoad(c, m);
               }
               if (c.V0 == 0u)
               {
                  c.V1 = 2u;
               }
               else
               {
                  // A nonzero result writes 2 to 12184, stores signed 13274 and 13278+208 at
                  // 30144/30148, lowers 29684 by 128 and exits.
                  c.V1 = 2u;
                  c.A0 = 2147942400u;
                  c.A0 = (uint)(short)ps.ReadU16(c.A0 + 13274u);
                  c.At = 2147942400u;
                  ps.WriteU16(c.At + 12184u, (ushort)(c.V1 & 0xFFFFu));
                  c.V1 = 2147942400u;
                  c.V1 = (uint)(short)ps.ReadU16(c.V1 + 13278u);
                  c.At = 2148728832u;
                  ps.WriteU32(c.At + 30144u, c.A0);
                  c.A0 = 2148073472u;
                  c.A0 = ps.ReadU32(c.A0 + 29684u);
                  c.V1 = c.V1 + 208u;
                  c.At = 2148728832u;
                  ps.WriteU32(c.At + 30148u, c.V1);
                  c.A0 = c.A0 - 128u;
                  c.At = 2148073472u;
                  ps.WriteU32(c.At + 29684u, c.A0);
                  goto L9;
               }
               // A zero result zeroes 13278 and sets 29684 to the word at 12484 plus 4, the
               // smallest value that does not cross.
               c.V0 = ps.ReadU32(c.S0);
               c.At = 2147942400u;
               ps.WriteU16(c.At + 13278u, (ushort)(0u & 0xFFFFu));
               c.V0 = c.V0 + 4u;
               c.At = 2148073472u;
               ps.WriteU32(c.At + 29684u, c.V0);
            }
            c.V0 = 2147942400u;
            // The margin S0 is 48 when bit 0 of the word at 12064 is set. Otherwise it is 48
            // unless the low two bits of the word at 12076 are zero, in which case it is 24
            // (12064=0 and 12076=8 give 24).
            c.V0 = ps.ReadU32(c.V0 + 12064u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u)
            {
               c.S0 = 48u;
            }
            else
            {
               c.S0 = 48u;
               c.V0 = 2147942400u;
               c.V0 = ps.ReadU32(c.V0 + 12076u);
               c.V0 = c.V0 & 3u;
               if (c.V0 == 0u)
               {
                  c.S0 = 24u;
               }
            }
            c.S1 = 2147942400u;
            c.S1 = c.S1 + 12492u;
            c.V0 = ps.ReadU32(c.S1);
            c.V1 = 2148073472u;
            c.V1 = ps.ReadU32(c.V1 + 29684u);
            // Bottom bound: a crossing when 29684 is at least the word at 12492 minus S0 plus 20.
            // For 12492=1000 and S0=48, that is 972 or more.
            c.V0 = c.V0 - c.S0;
            c.V0 = c.V0 + 20u;
            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V1 == 0u)
            {
               c.A0 = 2148073472u;
               c.A0 = ps.ReadU32(c.A0 + 29680u);
               c.V0 = 2147942400u;
               c.V0 = ps.ReadU32(c.V0 + 12464u);
               c.A1 = 2147942400u;
               c.A1 = ps.ReadU32(c.A1 + 12476u);
               c.A0 = (uint)((int)c.A0 >> (int)8);
               c.A0 = c.A0 + c.V0;
               // A1 is the word at 12476 plus one.
               c.A1 = c.A1 + 1u;
               {
                  c.RA = 2148470756u;
                  SetNextRoomToLoad(c, m);
               }
               if (c.V0 == 0u)
               {
                  c.V1 = 2u;
               }
               else
               {
                  // A nonzero result writes 2 to 12184, stores 13274 and 13278-256+S0 at
                  // 30144/30148, raises 29684 by 128 and exits.
                  c.V1 = 2u;
                  c.A1 = 2147942400u;
                  c.A1 = (uint)(short)ps.ReadU16(c.A1 + 13274u);
                  c.A0 = 2147942400u;
                  c.A0 = (uint)(short)ps.ReadU16(c.A0 + 13278u);
                  c.At = 2147942400u;
                  ps.WriteU16(c.At + 12184u, (ushort)(c.V1 & 0xFFFFu));
                  c.V1 = 2148073472u;
                  c.V1 = ps.ReadU32(c.V1 + 29684u);
                  c.A0 = c.A0 - 256u;
                  c.A0 = c.A0 + c.S0;
                  c.V1 = c.V1 + 128u;
                  c.At = 2148728832u;
                  ps.WriteU32(c.At + 30144u, c.A1);
                  c.At = 2148728832u;
                  ps.WriteU32(c.At + 30148u, c.A0);
                  c.At = 2148073472u;
                  ps.WriteU32(c.At + 29684u, c.V1);
                  goto L9;
               }
               // A zero result sets halfword 13278 to 271-S0 and 29684 to the threshold minus one;
               // with S0=48 and 12492=1000 these are 223 and 971.
               c.V0 = 271u;
               c.V1 = ps.ReadU32(c.S1);
               c.V0 = c.V0 - c.S0;
               c.At = 2147942400u;
               ps.WriteU16(c.At + 13278u, (ushort)(c.V0 & 0xFFFFu));
               c.V1 = c.V1 - c.S0;
               c.V1 = c.V1 + 19u;
               c.At = 2148073472u;
               ps.WriteU32(c.At + 29684u, c.V1);
            }
         }
      L3: ;
         // L3 computes the horizontal offset: A1, the lower limit, is the word at 12480 plus the
         // word at 29708, and A0 is the word at 29680.
         c.T0 = 2147942400u;
         c.T0 = c.T0 + 12480u;
         c.A3 = 2148073472u;
         c.A3 = c.A3 + 29708u;
         c.V0 = ps.ReadU32(c.T0);
         c.V1 = ps.ReadU32(c.A3);
         c.A0 = 2148073472u;
         c.A0 = ps.ReadU32(c.A0 + 29680u);
         c.A1 = c.V0 + c.V1;
         c.V0 = (uint)((int)c.A0 < (int)c.A1 ? 1 : 0);
         if (c.V0 != 0u)
         {
            // The 13274 adjustment runs only when S2 is nonzero and the word at 12452 is not 1.
            if (c.S2 == 0u)
            {
               c.V0 = 1u;
            }
            else
            {
               c.V0 = 1u;
               c.V1 = 2147942400u;
               c.V1 = ps.ReadU32(c.V1 + 12452u);
               if (c.V1 != c.V0)
               {
                  c.V0 = 2148728832u;
                  c.V0 = ps.ReadU32(c.V0 + 30116u);
                  // The adjustment applies when A1 < A0 + word 30116. It adds
                  // (h29680+h30116)-(h12480+h29708) to halfword 13274 with 16-bit wrap; for 100,
                  // 50, 0 and 128 it adds 22.
                  c.V0 = c.A0 + c.V0;
                  c.V0 = (uint)((int)c.A1 < (int)c.V0 ? 1 : 0);
                  if (c.V0 != 0u)
                  {
                     c.A2 = 2147942400u;
                     c.A2 = c.A2 + 13274u;
                     c.A0 = 2148073472u;
                     c.A0 = ps.ReadU16(c.A0 + 29680u);
                     c.A1 = 2148728832u;
                     c.A1 = ps.ReadU16(c.A1 + 30116u);
                     c.V1 = ps.ReadU16(c.T0);
                     c.V0 = ps.ReadU16(c.A3);
                     c.A0 = c.A0 + c.A1;
                     c.V1 = c.V1 + c.V0;
                     c.V0 = ps.ReadU16(c.A2);
                     c.A0 = c.A0 - c.V1;
                     c.V0 = c.V0 + c.A0;
                     ps.WriteU16(c.A2, (ushort)(c.V0 & 0xFFFFu));
                  }
               }
            }
            // Below the limit, 12430 becomes halfword 12480 whether or not the adjustment ran.
            // With 12480=0 and 29708=128, a value of 100 gives 0.
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU16(c.V0 + 12480u);
            c.At = 2147942400u;
            ps.WriteU16(c.At + 12430u, (ushort)(c.V0 & 0xFFFFu));
         }
         else
         {
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU32(c.V0 + 12488u);
            c.V0 = c.V0 + c.V1;
            // The upper limit is the word at 12488 plus the word at 29708 minus 256; with 1024 and
            // 128 it is 896.
            c.A1 = c.V0 - 256u;
            c.V0 = (uint)((int)c.A1 < (int)c.A0 ? 1 : 0);
            if (c.V0 != 0u)
            {
               if (c.S2 == 0u)
               {
                  c.V0 = 1u;
               }
               else
               {
                  c.V0 = 1u;
                  c.V1 = 2147942400u;
                  c.V1 = ps.ReadU32(c.V1 + 12452u);
                  if (c.V1 != c.V0)
                  {
                     c.V0 = 2148728832u;
                     c.V0 = ps.ReadU32(c.V0 + 30116u);
                     // The mirror adjustment applies when A0 + word 30116 < A1. It adds
                     // (h29680+h30116+256)-(h12488+h29708) to 13274.
                     c.V0 = c.A0 + c.V0;
                     c.V0 = (uint)((int)c.V0 < (int)c.A1 ? 1 : 0);
                     if (c.V0 != 0u)
                     {
                        c.A1 = 2147942400u;
                        c.A1 = c.A1 + 13274u;
                        c.V1 = 2148073472u;
                        c.V1 = ps.ReadU16(c.V1 + 29680u);
                        c.V0 = 2148728832u;
                        c.V0 = ps.ReadU16(c.V0 + 30116u);
                        c.A0 = 2147942400u;
                        c.A0 = ps.ReadU16(c.A0 + 12488u);
                        c.V1 = c.V1 + c.V0;
                        c.V0 = ps.ReadU16(c.A3);
                        c.V1 = c.V1 + 256u;
                        c.A0 = c.A0 + c.V0;
                        c.V0 = ps.ReadU16(c.A1);
                        c.V1 = c.V1 - c.A0;
                        c.V0 = c.V0 + c.V1;
                        ps.WriteU16(c.A1, (ushort)(c.V0 & 0xFFFFu));
                     }
                  }
               }
               // Above the limit, 12430 becomes h12488-256; a value of 1000 with 12488=1024 gives
               // 768.
               c.V0 = 2147942400u;
               c.V0 = ps.ReadU16(c.V0 + 12488u);
               c.V0 = c.V0 - 256u;
               c.At = 2147942400u;
               ps.WriteU16(c.At + 12430u, (ushort)(c.V0 & 0xFFFFu));
            }
            else
            {
               // Within the limits, 12430 is h29680-h29708 (500-128 gives 372), and 13274 receives
               // the 29708 halfword.
               c.V0 = 2148073472u;
               c.V0 = ps.ReadU16(c.V0 + 29680u);
               c.V1 = ps.ReadU16(c.A3);
               c.V0 = c.V0 - c.V1;
               c.At = 2147942400u;
               ps.WriteU16(c.At + 12430u, (ushort)(c.V0 & 0xFFFFu));
               c.At = 2147942400u;
               ps.WriteU16(c.At + 13274u, (ushort)(c.V1 & 0xFFFFu));
            }
         }
         c.V0 = 2148073472u;
         // When the word at 29724 is nonzero, the vertical offset snaps straight to its target
         // with no 4-step easing.
         c.V0 = ps.ReadU32(c.V0 + 29724u);
         if (c.V0 != 0u)
         {
            c.A0 = 2147942400u;
            c.A0 = c.A0 + 12484u;
            c.V0 = ps.ReadU32(c.A0);
            c.V1 = 2148073472u;
            c.V1 = ps.ReadU32(c.V1 + 29684u);
            // If 29684 is below the word at 12484 plus 140, go to L4: 12434 becomes h12484+4 and
            // 13278 becomes h29684 minus that.
            c.V0 = c.V0 + 140u;
            c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0u)
            {
               c.V0 = ps.ReadU16(c.A0);
               goto L4;
            }
            // If 12492-116 is below 29684, then 12434 becomes h12492-252 and 13278 becomes the
            // remainder. With 1000 and 900, these are 748 and 152.
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU32(c.V0 + 12492u);
            c.V0 = c.V0 - 116u;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0u)
            {
               c.V1 = 136u;
            }
            else
            {
               c.V1 = 136u;
               c.V0 = 2147942400u;
               c.V0 = ps.ReadU16(c.V0 + 12492u);
               c.V1 = 2148073472u;
               c.V1 = ps.ReadU16(c.V1 + 29684u);
               c.V0 = c.V0 - 252u;
               goto L5;
            }
            // Otherwise 13278 is 136, and 12434 is h29684-136 via L7.
            c.V0 = 2148073472u;
            c.V0 = ps.ReadU16(c.V0 + 29684u);
            c.At = 2147942400u;
            ps.WriteU16(c.At + 13278u, (ushort)(c.V1 & 0xFFFFu));
            c.V0 = c.V0 - 136u;
            goto L7;
         }
         // Easing path: a value at or beyond 12484+140 goes to L6.
         c.A2 = 2147942400u;
         c.A2 = ps.ReadU32(c.A2 + 12484u);
         c.V1 = 2148073472u;
         c.V1 = ps.ReadU32(c.V1 + 29684u);
         c.V0 = c.A2 + 140u;
         c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
         if (c.V0 == 0u)
         {
            goto L6;
         }
         // The gap is signed h12434 + 136 - word 29684. A gap below 4, negative values included,
         // skips the downward step.
         c.A1 = 2147942400u;
         c.A1 = (uint)(short)ps.ReadU16(c.A1 + 12434u);
         c.V0 = c.A1 + 136u;
         c.V0 = c.V0 - c.V1;
         c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
         if (c.V0 != 0u)
         {
            c.A0 = c.A1;
         }
         else
         {
            c.A0 = c.A1;
            // With a gap of at least 4 and h12434 above 12484+8, 12434 drops by 4 and 13278 rises
            // by 4. For 200 and 300 the gap is 36, so 12434 becomes 196.
            c.V0 = c.A2 + 8u;
            c.V0 = (uint)((int)c.V0 < (int)c.A1 ? 1 : 0);
            if (c.V0 == 0u)
            {
               c.A0 = c.A0 - 4u;
            }
            else
            {
               c.A0 = c.A0 - 4u;
               c.V0 = 2147942400u;
               c.V0 = c.V0 + 13278u;
               c.V1 = ps.ReadU16(c.V0);
               c.At = 2147942400u;
               ps.WriteU16(c.At + 12434u, (ushort)(c.A0 & 0xFFFFu));
               c.V1 = c.V1 + 4u;
               ps.WriteU16(c.V0, (ushort)(c.V1 & 0xFFFFu));
               goto L8;
            }
         }
         c.A1 = 2147942400u;
         c.A1 = c.A1 + 12434u;
         c.V0 = (uint)(short)ps.ReadU16(c.A1);
         c.V1 = 2147942400u;
         c.V1 = ps.ReadU32(c.V1 + 12484u);
         c.A0 = c.V0;
         c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
         // If h12434 is below a nonzero word at 12484, 12434 rises by 4 and 13278 falls by 4.
         if (c.V0 != 0u)
         {
            if (c.V1 == 0u)
            {
               c.A0 = c.A0 + 4u;
            }
            else
            {
               c.A0 = c.A0 + 4u;
               c.V0 = 2147942400u;
               c.V0 = c.V0 + 13278u;
               c.V1 = ps.ReadU16(c.V0);
               ps.WriteU16(c.A1, (ushort)(c.A0 & 0xFFFFu));
               c.V1 = c.V1 - 4u;
               ps.WriteU16(c.V0, (ushort)(c.V1 & 0xFFFFu));
               goto L8;
            }
         }
         // Every other case here snaps through L4 to h12484+4.
         c.V0 = 2147942400u;
         c.V0 = ps.ReadU16(c.V0 + 12484u);
      L4: ;
         c.V1 = 2148073472u;
         c.V1 = ps.ReadU16(c.V1 + 29684u);
         c.V0 = c.V0 + 4u;
      L5: ;
         c.V1 = c.V1 - c.V0;
         c.At = 2147942400u;
         ps.WriteU16(c.At + 12434u, (ushort)(c.V0 & 0xFFFFu));
         c.At = 2147942400u;
         ps.WriteU16(c.At + 13278u, (ushort)(c.V1 & 0xFFFFu));
         c.V0 = 0u;
         goto L9;
      // L6 caches h12434 in A2 and h13278 in A3, then repeats the bottom test used for the snap
      // path.
      L6: ;
         c.A1 = 2147942400u;
         c.A1 = c.A1 + 13278u;
         c.A2 = 2147942400u;
         c.A2 = ps.ReadU16(c.A2 + 12434u);
         c.V0 = 2147942400u;
         c.V0 = ps.ReadU32(c.V0 + 12492u);
         c.A3 = ps.ReadU16(c.A1);
         c.V0 = c.V0 - 116u;
         c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
         if (c.V0 == 0u)
         {
            c.A0 = c.A2 << (int)(16);
         }
         else
         {
            // Past the bottom limit, snap exactly as the non-easing path does.
            c.A0 = c.A2 << (int)(16);
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU16(c.V0 + 12492u);
            c.V1 = 2148073472u;
            c.V1 = ps.ReadU16(c.V1 + 29684u);
            c.V0 = c.V0 - 252u;
            c.V1 = c.V1 - c.V0;
            c.At = 2147942400u;
            ps.WriteU16(c.At + 12434u, (ushort)(c.V0 & 0xFFFFu));
            ps.WriteU16(c.A1, (ushort)(c.V1 & 0xFFFFu));
            goto L8;
         }
         // Shifting left 16 and then right 16 sign-extends 12434 before the same gap test.
         c.V0 = (uint)((int)c.A0 >> (int)16);
         c.V0 = c.V0 + 136u;
         c.V0 = c.V0 - c.V1;
         c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
         if (c.V0 != 0u)
         {
            c.V1 = 136u;
         }
         else
         {
            c.V1 = 136u;
            // With a gap of at least 4, step 12434 down by 4 and 13278 up by 4, then finish.
            c.V0 = c.A2 - 4u;
            c.At = 2147942400u;
            ps.WriteU16(c.At + 12434u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = c.A3 + 4u;
            ps.WriteU16(c.A1, (ushort)(c.V0 & 0xFFFFu));
            goto L8;
         }
         // With a gap below 4, 13278 is set to 136 and 12434 to h29684-136.
         c.V0 = 2148073472u;
         c.V0 = ps.ReadU16(c.V0 + 29684u);
         ps.WriteU16(c.A1, (ushort)(c.V1 & 0xFFFFu));
         c.V0 = c.V0 - 136u;
      L7: ;
         c.At = 2147942400u;
         ps.WriteU16(c.At + 12434u, (ushort)(c.V0 & 0xFFFFu));
      L8: ;
         // Every path that reaches L8 returns V0 as 0.
         c.V0 = 0u;
      L9: ;
         // L9 restores RA and S0..S2 from the frame in every case.
         c.RA = ps.ReadU32(c.SP + 44u);
         c.S2 = ps.ReadU32(c.SP + 40u);
         c.S1 = ps.ReadU32(c.SP + 36u);
         c.S0 = ps.ReadU32(c.SP + 32u);
         c.SP = c.SP + 48u;
      }

      /// <summary>
      /// Each bit is tested on a fresh read of the halfword at 29852: 8 toggles value 2 in the word
      /// at 12448, and 4 toggles value 1 there, so 12 flips both. Bit 1 toggles value 1 of the word
      /// at 12532 only when the word at 12508 is nonzero.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void func_800F1424(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
      {
         PSMemory ps = (PSMemory)m;
         c.A0 = 2148073472u;
         c.A0 = c.A0 + 29852u;
         c.V0 = ps.ReadU16(c.A0);
         c.V0 = c.V0 & 8u;
         if (c.V0 != 0u)
         {
            c.V1 = 2147942400u;
            c.V1 = c.V1 + 12448u;
            c.V0 = ps.ReadU32(c.V1);
            c.V0 = c.V0 ^ 2u;
            ps.WriteU32(c.V1, c.V0);
         }
         c.V0 = ps.ReadU16(c.A0);
         c.V0 = c.V0 & 4u;
         if (c.V0 != 0u)
         {
            c.V1 = 2147942400u;
            c.V1 = c.V1 + 12448u;
            c.V0 = ps.ReadU32(c.V1);
            c.V0 = c.V0 ^ 1u;
            ps.WriteU32(c.V1, c.V0);
         }
         c.V0 = ps.ReadU16(c.A0);
         c.V0 = c.V0 & 1u;
         if (c.V0 != 0u)
         {
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU32(c.V0 + 12508u);
            if (c.V0 != 0u)
            {
               c.V0 = 2147942400u;
               c.V0 = ps.ReadU32(c.V0 + 12532u);
               c.V0 = c.V0 ^ 1u;
               c.At = 2147942400u;
               ps.WriteU32(c.At + 12532u, c.V0);
            }
         }
      }

      /// <summary>
      /// Uses a 24-byte frame that holds only RA, restored at L1.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void func_800F14CC(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
      {
         PSMemory ps = (PSMemory)m;
         c.SP = c.SP - 24u;
         // The word at 2147745792-14544 picks the mode: 1, 2, or anything else, which reads the
         // table.
         c.V1 = 2147745792u;
         c.V1 = ps.ReadU32(c.V1 - 14544u);
         c.V0 = 1u;
         if (c.V1 != c.V0)
         {
            ps.WriteU32(c.SP + 16u, c.RA);
         }
         else
         {
            ps.WriteU32(c.SP + 16u, c.RA);
            // Mode 1 sets 13274 to 128 and 13278 to 164, or to 180 when bit 32 of the word at
            // 29856 is set.
            c.V0 = 128u;
            c.At = 2147942400u;
            ps.WriteU16(c.At + 13274u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 2148073472u;
            c.V0 = ps.ReadU32(c.V0 + 29856u);
            c.V1 = 164u;
            c.At = 2147942400u;
            ps.WriteU16(c.At + 13278u, (ushort)(c.V1 & 0xFFFFu));
            c.V0 = c.V0 & 32u;
            if (c.V0 == 0u)
            {
               c.V0 = 180u;
            }
            else
            {
               c.V0 = 180u;
               c.At = 2147942400u;
               ps.WriteU16(c.At + 13278u, (ushort)(c.V0 & 0xFFFFu));
            }
            // In both constant modes, the words at 12464 and 12468 pass to the call unchanged.
            c.A0 = 2147942400u;
            c.A0 = ps.ReadU32(c.A0 + 12464u);
            c.A1 = 2147942400u;
            c.A1 = ps.ReadU32(c.A1 + 12468u);
            {
               c.RA = 2148472112u;
               SetNextRoomToLoad(c, m);
            }
            goto L1;
         }
         c.V0 = 2u;
         if (c.V1 != c.V0)
         {
            c.V0 = 116u;
         }
         else
         {
            // Mode 2 sets 13274 to 116 and 13278 to 164 before the same call.
            c.V0 = 116u;
            c.A0 = 2147942400u;
            c.A0 = ps.ReadU32(c.A0 + 12464u);
            c.A1 = 2147942400u;
            c.A1 = ps.ReadU32(c.A1 + 12468u);
            c.At = 2147942400u;
            ps.WriteU16(c.At + 13274u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 164u;
            c.At = 2147942400u;
            ps.WriteU16(c.At + 13278u, (ushort)(c.V0 & 0xFFFFu));
            {
               c.RA = 2148472176u;
               SetNextRoomToLoad(c, m);
            }
            goto L1;
         }
         c.T0 = 2147942400u;
         c.T0 = ps.ReadU32(c.T0 - 15500u);
         c.V1 = 2148139008u;
         c.V1 = c.V1 + 9308u;
         // Entries are 10 bytes: index*4+index, doubled. Index 3 gives offset 30 from the table
         // base.
         c.V0 = c.T0 << (int)(2);
         c.V0 = c.V0 + c.T0;
         c.V0 = c.V0 << (int)(1);
         c.A2 = c.V0 + c.V1;
         c.V0 = ps.ReadU16(c.A2 + 4u);
         c.V1 = 2147745792u;
         c.V1 = ps.ReadU32(c.V1 - 14460u);
         c.A3 = 2148073472u;
         c.A3 = ps.ReadU32(c.A3 + 29856u);
         // The word at 30140 becomes the entry halfword at +4 plus the word at 2147745792-14460
         // plus 4, and is then used as a byte pointer.
         c.V0 = c.V0 + c.V1;
         c.V0 = c.V0 + 4u;
         c.At = 2148728832u;
         ps.WriteU32(c.At + 30140u, c.V0);
         // Halfwords +0 and +2 of the entry seed 13274 and 13278.
         c.V0 = ps.ReadU16(c.A2);
         c.T1 = 2147942400u;
         c.T1 = c.T1 + 13274u;
         ps.WriteU16(c.T1, (ushort)(c.V0 & 0xFFFFu));
         c.V0 = ps.ReadU16(c.A2 + 2u);
         c.At = 2147942400u;
         ps.WriteU16(c.At + 13278u, (ushort)(c.V0 & 0xFFFFu));
         // Only when bit 32 of the word at 29856 is set are both values recomputed from the bytes
         // just before the pointer.
         c.V0 = c.A3 & 32u;
         if (c.V0 != 0u)
         {
            c.A0 = 2148728832u;
            c.A0 = ps.ReadU32(c.A0 + 30140u);
            c.V0 = ps.ReadU8(c.A0 - 2u);
            c.V1 = ps.ReadU8(c.A0 - 4u);
            c.A1 = ps.ReadU8(c.A0 - 1u);
            c.A0 = ps.ReadU8(c.A0 - 3u);
            // 13274 becomes ((b[-2]-b[-4]+1)<<8) minus entry+0. With 5, 2 and 300 this is
            // 1024-300=724.
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 + 1u;
            c.V0 = c.V0 << (int)(8);
            c.V1 = ps.ReadU16(c.A2);
            c.A1 = c.A1 - c.A0;
            c.V0 = c.V0 - c.V1;
            ps.WriteU16(c.T1, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = ps.ReadU16(c.A2 + 2u);
            // A0 is ((b[-1]-b[-3])<<8) minus entry+2 with its low byte cleared; a difference of 2
            // and an entry of 300 give 512-256=256.
            c.V1 = c.A1 << (int)(8);
            c.V0 = c.V0 & 65280u;
            c.A0 = c.V1 - c.V0;
            c.V1 = 2148073472u;
            c.V1 = ps.ReadU32(c.V1 + 31896u);
            c.V0 = 4u;
            // If the word at 31896 equals 4, A0 is ORed with 71.
            if (c.V1 != c.V0)
            {
               c.V0 = 40u;
            }
            else
            {
               c.V0 = 40u;
               c.A0 = c.A0 | 71u;
               goto L0;
            }
            // This compares the whole word at 29856, not just the bit: 40 ORs A0 with 208.
            if (c.A3 != c.V0)
            {
               c.V0 = 32u;
            }
            else
            {
               c.V0 = 32u;
               c.A0 = c.A0 | 208u;
               goto L0;
            }
            // A word of exactly 32 with table index 7 ORs A0 with 48.
            if (c.A3 != c.V0)
            {
               c.V0 = 7u;
            }
            else
            {
               c.V0 = 7u;
               if (c.T0 == c.V0)
               {
                  c.A0 = c.A0 | 48u;
                  goto L0;
               }
            }
            c.V1 = 2147942400u;
            c.V1 = ps.ReadU32(c.V1 - 15500u);
            c.V0 = 8u;
            // Fallback: index 8 replaces A0 with 179. A zero A0 becomes 132, or 136 when A1 is
            // nonzero. A0 equal to A1 ORs with 132; anything else ORs with 136, so 256 becomes
            // 392.
            if (c.V1 == c.V0)
            {
               c.A0 = 179u;
            }
            else if (c.A0 == 0u)
            {
               if (c.A1 == 0u)
               {
                  c.A0 = 132u;
               }
               else
               {
                  c.A0 = 132u;
                  c.A0 = 136u;
               }
            }
            else if (c.A0 == c.A1)
            {
               c.A0 = c.A0 | 132u;
            }
            else
            {
               c.A0 = c.A0 | 136u;
            }
         // L0 keeps only the low 16 bits of A0 in halfword 13278.
         L0: ;
            c.At = 2147942400u;
            ps.WriteU16(c.At + 13278u, (ushort)(c.A0 & 0xFFFFu));
         }
      L1: ;
         c.RA = ps.ReadU32(c.SP + 16u);
         c.SP = c.SP + 24u;
      }

      /// <summary>
      /// When PreHook.Run returns false, the method returns at once. Otherwise
      /// RandoPatch.func_800F16D0 runs, then RandoPatch.ReverseLibraryCard_func_800F16D0_Post, on
      /// the same c and m.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void func_800F16D0(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
      {
         if (!ZalriVel.Runtime.Context.PreHook.Run(Randomizer.ApplyInternalRandomizer, c, m)) return;
         RandoPatch.func_800F16D0(c, m);
         RandoPatch.ReverseLibraryCard_func_800F16D0_Post(c, m);
      }
   }
}
