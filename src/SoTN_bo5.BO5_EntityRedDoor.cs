/*
 * Runs one frame of a six-state object whose record address arrives in A0 and stays in S1
 * throughout. The halfword at S1+44 picks a handler through a table of code addresses; the handler
 * updates the record, its chain of linked segment records and a few shared global words, and most
 * paths then fall into the render tail at L_Render. That tail places each segment from an angle
 * kept at S1+132, then writes four halfwords into a grid, choosing the halfwords by S1+86. The
 * 0x100 bit of the halfword at S1+48 mirrors almost every step: the S1+134 offset, the direction
 * of the angle ramps, which segments are flagged and the sign of A2 in the calls made with A0 =
 * 1602 or 1615. L_ReleaseSegments, L_Open and L_Passing move the state one step forward; Init's
 * trigger branch writes 4 and L_Close writes 1.
 */
#pragma warning disable CS0164

namespace Recompiled
{
   public static partial class SoTN_bo5
   {
      /// <summary>
      /// Inlining is turned off for this method. All inputs and results travel through the
      /// registers in c and the emulated memory m, not through C# parameters or return values.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public static void BO5_EntityRedDoor(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
      {
         // The cast assumes the IMemory passed in is a PSMemory; any other implementation throws
         // InvalidCastException here.
         var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
         // Opens a 64-byte frame. SP+16 is a spill slot for the angle test that must outlive the
         // rcos and rsin calls, and SP+24..SP+60 hold S0–S7, FP and RA, which L_Return restores
         // from the same slots.
         c.SP = c.SP -  64;
         mem.WriteU32((uint)(c.SP +  28), c.S1);
         // S1 keeps the record pointer for the whole method, because A0 is reloaded as an argument
         // before every call.
         c.S1 = c.A0;
         mem.WriteU32((uint)(c.SP +  60), c.RA);
         mem.WriteU32((uint)(c.SP +  56), c.FP);
         mem.WriteU32((uint)(c.SP +  52), c.S7);
         mem.WriteU32((uint)(c.SP +  48), c.S6);
         mem.WriteU32((uint)(c.SP +  44), c.S5);
         mem.WriteU32((uint)(c.SP +  40), c.S4);
         mem.WriteU32((uint)(c.SP +  36), c.S3);
         mem.WriteU32((uint)(c.SP +  32), c.S2);
         mem.WriteU32((uint)(c.SP +  24), c.S0);
         // Values 6 and above skip every handler and jump straight to L_Render, with V1 still
         // holding the state for the test there.
         c.V1 = mem.ReadU16((uint)(c.S1 +  44));
         c.V0 = c.V1 < 6 ? 1u : 0;
         if (c.V0 == 0)
         {
            c.V0 = (uint)((int)c.V1 << 2);
            goto L_Render;
         }
         // Each state owns one four-byte word in a table in emulated memory, so state 3 reads the
         // word 12 bytes past the table start. That word is a code address, and the switch maps
         // the six known addresses to the labels below.
         c.V0 = (uint)((int)c.V1 << 2);
         c.At = 2149187584u;
         c.At = c.At +   c.V0;
         c.V0 = mem.ReadU32((uint)(c.At -  1688));
         // jr $v0
         switch (c.V0)
         {
            case 0x801A93F0: goto L_Init;
            case 0x801A973C: goto L_Idle;
            case 0x801A98C8: goto L_Open;
            case 0x801A9978: goto L_Opened;
            case 0x801A99C4: goto L_Passing;
            case 0x801A9A0C: goto L_Close;
            // Any other address runs through the dispatcher, and the method returns at once
            // without running the render tail.
            default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
         }
         // Init sets up the record through BO5_InitializeEntity, with a fixed data address in A0.
         // RA is loaded before each call so the callee sees a return address.
         L_Init:
         c.A0 = 2149056512u;
         c.A0 = c.A0 + 1192;
         c.RA = 2149225472u;
         BO5_InitializeEntity(c, m);
         c.V0 = 7;
         // S1+84 gets 7 and S1+86 gets 1. S1+86 later decides which four halfwords of a table row
         // the grid loop writes, and 1 selects the first four.
         mem.WriteU16((uint)(c.S1 +  84), (ushort)c.V0);
         c.V0 = 1;
         mem.WriteU16((uint)(c.S1 +  86), (ushort)c.V0);
         c.V0 = 2147942400u;
         c.V0 = mem.ReadU16((uint)(c.V0 +  13308));
         c.V1 = mem.ReadU16((uint)(c.S1 +  48));
         mem.WriteU16((uint)(c.S1 +  20), 0);
         // S1+36 is a global halfword less 32, and S1+6 grows by 31. The segment rows below
         // therefore sit 31 under and 31 over the new S1+6, which is the old value and the old
         // value plus 62.
         c.V0 = c.V0 -  32;
         mem.WriteU16((uint)(c.S1 +  36), (ushort)c.V0);
         c.V0 = mem.ReadU16((uint)(c.S1 +  6));
         c.V1 = c.V1 &  0x100;
         c.V0 = c.V0 +  31;
         mem.WriteU16((uint)(c.S1 +  6), (ushort)c.V0);
         // The 0x100 bit picks the signed offset stored at S1+134: 0xFFFFFFFC (kept as 0xFFFC,
         // i.e. -4) when the bit is set, 4 when clear. The offset is added to S1+2 here and taken
         // back out in the render tail.
         if (c.V1 != 0)
         {
            c.V0 = 4294967292u;
         }
         else
         {
            c.V0 = 4;
         }
         mem.WriteU16((uint)(c.S1 +  134), (ushort)c.V0);
         c.V0 = mem.ReadU16((uint)(c.S1 +  2));
         c.V1 = mem.ReadU16((uint)(c.S1 +  134));
         c.A0 = 4;
         c.V0 = c.V0 +   c.V1;
         mem.WriteU16((uint)(c.S1 +  2), (ushort)c.V0);
         c.V0 = 2147745792u;
         c.V0 = mem.ReadU32((uint)(c.V0 -  14408));
         c.A1 = 3;
         c.RA = 2149225588u;
         
         // Calls the function whose address sits in a global word, with A0 = 4 and A1 = 3. The low
         // 16 bits of its result are sign-extended and kept at S1+100 as the segment list index.
         ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
         c.V0 = c.V0 <<  16;
         c.V0 = (uint)((int)c.V0 >>  16);
         c.V1 = 4294967295u;
         mem.WriteU32((uint)(c.S1 +  100), c.V0);
         // A result of 0xFFFF sign-extends to -1 (0xFFFFFFFF), which destroys the record and
         // returns without rendering.
         if (c.V0 == c.V1)
         {
            c.A0 = c.S1;
            c.RA = 2149225616u;
            
            DestroyEntity_bo5(c, m);
            goto L_Return;
         }
         // T0 walks a byte table eight bytes per segment. A0 runs seven bytes ahead of T0, so A0-6
         // through A0 reach the other seven bytes of the same group.
         c.T0 = 2149056512u;
         c.T0 = c.T0 +   4428;
         c.S2 = 0;
         c.V1 = mem.ReadU32((uint)(c.S1 +  100));
         c.A0 = mem.ReadU16((uint)(c.S1 +  6));
         // S0 = index*52 + base, built from shifts as ((i*3)*4 + i)*4. For index 2 the steps give
         // 6, 24, 26 and 104, so S0 lands 104 bytes past the base.
         c.V0 = c.V1 <<  1;
         c.V0 = c.V0 +   c.V1;
         c.V0 = c.V0 <<  2;
         c.V0 = c.V0 +   c.V1;
         c.V0 = c.V0 <<  2;
         c.V1 = 2148007936u;
         c.V1 = c.V1 +  28652;
         c.S0 = c.V0 +   c.V1;
         // A3 is the lower row value (S1+6 - 31). Inside the loop A2 is the upper one (S1+6 + 31).
         c.A3 = c.A0 -  31;
         c.V0 = mem.ReadU32((uint)(c.S1 +  52));
         // Sets bit 0x00800000 in the word at S1+52 before the segment setup.
         c.V1 = 8388608u;
         c.V0 = c.V0 |   c.V1;
         mem.WriteU32((uint)(c.S1 +  52), c.V0);
         // The segment records form a list linked through their first word, and the walk stops at
         // a zero link. Each pass copies one eight-byte group from the T0 table into the bytes at
         // +12, +24, +36, +48, +13, +25, +37 and +49.
         if (c.S0 != 0)
         {
            c.A2 = c.A0 +   31;
            c.A1 = 127;
            c.A0 = c.T0 +   7;
            while (true)
            {
               // Interrupts are polled once per pass; every loop in this method does the same.
               ZalriVel.Runtime.Interrupts.Poll(c, m);
               c.V0 = mem.ReadU8((uint)(c.T0));
               mem.WriteU8((uint)(c.S0 +  12), (byte)c.V0);
               c.V0 = mem.ReadU8((uint)(c.A0 -  6));
               mem.WriteU8((uint)(c.S0 +  24), (byte)c.V0);
               c.V0 = mem.ReadU8((uint)(c.A0 -  5));
               mem.WriteU8((uint)(c.S0 +  36), (byte)c.V0);
               c.V0 = mem.ReadU8((uint)(c.A0 -  4));
               mem.WriteU8((uint)(c.S0 +  48), (byte)c.V0);
               c.V0 = mem.ReadU8((uint)(c.A0 -  3));
               mem.WriteU8((uint)(c.S0 +  13), (byte)c.V0);
               c.V0 = mem.ReadU8((uint)(c.A0 -  2));
               mem.WriteU8((uint)(c.S0 +  25), (byte)c.V0);
               c.V0 = mem.ReadU8((uint)(c.A0 -  1));
               mem.WriteU8((uint)(c.S0 +  37), (byte)c.V0);
               c.V1 = mem.ReadU8((uint)(c.A0));
               c.V0 = 31;
               // Fixed values go into each segment: 31 at +26 and 408 at +14.
               mem.WriteU16((uint)(c.S0 +  26), (ushort)c.V0);
               c.V0 = 408;
               mem.WriteU16((uint)(c.S0 +  14), (ushort)c.V0);
               mem.WriteU8((uint)(c.S0 +  49), (byte)c.V1);
               c.V0 = 2147942400u;
               c.V0 = mem.ReadU16((uint)(c.V0 +  13308));
               // The rows go into +10/+22 (A3) and +34/+46 (A2). +38 takes the same
               // global-minus-32 value that Init stored at S1+36.
               mem.WriteU16((uint)(c.S0 +  22), (ushort)c.A3);
               mem.WriteU16((uint)(c.S0 +  10), (ushort)c.A3);
               mem.WriteU16((uint)(c.S0 +  46), (ushort)c.A2);
               mem.WriteU16((uint)(c.S0 +  34), (ushort)c.A2);
               c.V0 = c.V0 -  32;
               mem.WriteU16((uint)(c.S0 +  38), (ushort)c.V0);
               if (c.S2 == 0)
               {
                  mem.WriteU16((uint)(c.S0 +  22), (ushort)c.A3);
                  mem.WriteU16((uint)(c.S0 +  10), (ushort)c.A3);
                  mem.WriteU16((uint)(c.S0 +  46), (ushort)c.A2);
                  mem.WriteU16((uint)(c.S0 +  34), (ushort)c.A2);
               }
               // Each segment's +50 starts at 6, and all twelve bytes at +4..+6, +16..+18,
               // +28..+30 and +40..+42 start at 127. V0 = 2 is the segment index compared next.
               c.V0 = 6;
               mem.WriteU16((uint)(c.S0 +  50), (ushort)c.V0);
               c.V0 = 2;
               mem.WriteU8((uint)(c.S0 +  5), (byte)c.A1);
               mem.WriteU8((uint)(c.S0 +  6), (byte)c.A1);
               mem.WriteU8((uint)(c.S0 +  4), (byte)c.A1);
               mem.WriteU8((uint)(c.S0 +  17), (byte)c.A1);
               mem.WriteU8((uint)(c.S0 +  18), (byte)c.A1);
               mem.WriteU8((uint)(c.S0 +  16), (byte)c.A1);
               mem.WriteU8((uint)(c.S0 +  29), (byte)c.A1);
               mem.WriteU8((uint)(c.S0 +  30), (byte)c.A1);
               mem.WriteU8((uint)(c.S0 +  28), (byte)c.A1);
               mem.WriteU8((uint)(c.S0 +  41), (byte)c.A1);
               mem.WriteU8((uint)(c.S0 +  42), (byte)c.A1);
               mem.WriteU8((uint)(c.S0 +  40), (byte)c.A1);
               // Flag 8 in +50 makes the render loop skip a segment. Here segment 2 is flagged
               // when the 0x100 bit is clear, and segment 1 when it is set.
               if (c.S2 == c.V0)
               {
                  c.V0 = mem.ReadU16((uint)(c.S1 +  48));
                  c.V0 = c.V0 &  0x100;
                  if (c.V0 == 0)
                  {
                     c.V0 = mem.ReadU16((uint)(c.S0 +  50));
                     c.V0 = c.V0 |   8;
                     mem.WriteU16((uint)(c.S0 +  50), (ushort)c.V0);
                  }
               }
               c.V0 = 1;
               c.A0 = c.A0 +   8;
               if (c.S2 == c.V0)
               {
                  c.V0 = mem.ReadU16((uint)(c.S1 +  48));
                  c.V0 = c.V0 &  0x100;
                  if (c.V0 != 0)
                  {
                     c.V0 = mem.ReadU16((uint)(c.S0 +  50));
                     c.V0 = c.V0 |   8;
                     mem.WriteU16((uint)(c.S0 +  50), (ushort)c.V0);
                  }
               }
               // S2 counts segments. T0 advances eight bytes only when another record follows,
               // plus once more after the loop.
               c.S2 = c.S2 +   1;
               c.S0 = mem.ReadU32((uint)(c.S0));
               if (c.S0 == 0) break;
               c.T0 = c.T0 +   8;
            }
            c.T0 = c.T0 +   8;
         }
         c.A0 = c.S1;
         c.RA = 2149226048u;
         // func_801A931C is called with the record in A0. A nonzero result takes the opening
         // branch; zero takes the 3072-angle branch.
         func_801A931C(c, m);
         if (c.V0 != 0)
         {
            c.V0 = 3072;
            c.V0 = mem.ReadU16((uint)(c.S1 +  48));
            c.V0 = c.V0 &  0x100;
            // Both branches make the global-pointer call with A0 = 1602 and A1 = 96. A2 is -6
            // (0xFFFFFFFA) when the 0x100 bit is clear and 6 when it is set. The bit is read again
            // after the first call, so if that call sets the bit, the +6 call also runs.
            c.A0 = 1602;
            if (c.V0 == 0)
            {
               c.A1 = 96;
               c.V0 = 2147745792u;
               c.V0 = mem.ReadU32((uint)(c.V0 -  14248));
               c.A2 = 4294967290u;
               c.RA = 2149226100u;
               
               ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
               c.V0 = mem.ReadU16((uint)(c.S1 +  48));
               c.V1 = 4096;
               c.V0 = c.V0 &  0x100;
               // The start angle at S1+132 is 4096 for bit clear and 2048 for bit set. These are
               // the very values L_Open clamps to, so the segments start at the end of that ramp.
               mem.WriteU16((uint)(c.S1 +  132), (ushort)c.V1);
               if (c.V0 == 0) goto L_StartOpening;
               c.A0 = 1602;
            }
            c.A1 = 96;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32((uint)(c.V0 -  14248));
            c.A2 = 6;
            c.RA = 2149226148u;
            
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = 2048;
            mem.WriteU16((uint)(c.S1 +  132), (ushort)c.V0);
            // Writes state 4 and clears S1+86, so the grid loop takes the second four halfwords.
            // It also sets the global words at +13284 and +12020 of the At base to 0, and +12028
            // to 24.
            L_StartOpening:
            c.V0 = 4;
            mem.WriteU16((uint)(c.S1 +  44), (ushort)c.V0);
            c.V0 = 24;
            mem.WriteU16((uint)(c.S1 +  86), 0);
            c.At = 2147942400u;
            mem.WriteU32((uint)(c.At +  13284), 0);
            c.At = 2147942400u;
            mem.WriteU32((uint)(c.At +  12020), 0);
            c.At = 2147942400u;
            mem.WriteU32((uint)(c.At +  12028), c.V0);
            goto L_ReadState;
         }
         // In the 3072-angle branch the angle becomes 3072, the value L_Close settles on, and flag
         // 8 is set on at most the first three segments. The walk stops after the third even if
         // more follow.
         c.V0 = 3072;
         c.V1 = mem.ReadU32((uint)(c.S1 +  100));
         mem.WriteU16((uint)(c.S1 +  132), (ushort)c.V0);
         c.V0 = c.V1 <<  1;
         c.V0 = c.V0 +   c.V1;
         c.V0 = c.V0 <<  2;
         c.V0 = c.V0 +   c.V1;
         c.V0 = c.V0 <<  2;
         c.V1 = 2148007936u;
         c.V1 = c.V1 +  28652;
         c.S0 = c.V0 +   c.V1;
         c.S2 = 0;
         if (c.S0 == 0) goto L_ReadState;
         c.V1 = 3;
         do
         {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16((uint)(c.S0 +  50));
            c.S2 = c.S2 +   1;
            c.V0 = c.V0 |   8;
            mem.WriteU16((uint)(c.S0 +  50), (ushort)c.V0);
            if (c.S2 == c.V1) break;
            c.S0 = mem.ReadU32((uint)(c.S0));
         } while (c.S0 != 0);
         goto L_ReadState;
         // A global halfword is loaded into S0 before the call so it survives the call. It is
         // compared with the value returned by the code at 0x801AA33C, and equal values end this
         // handler with no change.
         L_Idle:
         c.S0 = 2147942400u;
         c.S0 = mem.ReadU16((uint)(c.S0 +  13292));
         c.RA = 2149226316u;
         ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AA33C);
         if (c.S0 == c.V0)
         {
            c.V0 = 25;
            goto L_ReadState;
         }
         // Otherwise a second global halfword decides. A value of 1 triggers; 25 triggers only
         // when a further global word is nonzero; any other value ends the handler for this frame.
         c.V0 = 25;
         c.V1 = 2147942400u;
         c.V1 = mem.ReadU16((uint)(c.V1 +  13316));
         if (c.V1 == c.V0)
         {
            c.V0 = 1;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32((uint)(c.V0 -  13920));
            if (c.V0 != 0)
            {
               c.V0 = 1;
               goto L_Triggered;
            }
         }
         c.V0 = 1;
         if (c.V1 != c.V0) goto L_ReadState;
         L_Triggered:
         c.A0 = c.S1;
         c.RA = 2149226380u;
         // Triggering also needs func_801A931C to return nonzero for the record.
         func_801A931C(c, m);
         if (c.V0 == 0) goto L_ReadState;
         c.V0 = mem.ReadU16((uint)(c.S1 +  48));
         c.V0 = c.V0 &  0x100;
         // This is the same ±6 call pattern as in Init, with A0 = 1602.
         c.A0 = 1602;
         if (c.V0 == 0)
         {
            c.A1 = 96;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32((uint)(c.V0 -  14248));
            c.A2 = 4294967290u;
            c.RA = 2149226432u;
            
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU16((uint)(c.S1 +  48));
            c.V0 = c.V0 &  0x100;
            c.A0 = 1602;
            if (c.V0 == 0) goto L_ReleaseSegments;
         }
         c.A1 = 96;
         c.V0 = 2147745792u;
         c.V0 = mem.ReadU32((uint)(c.V0 -  14248));
         c.A2 = 6;
         c.RA = 2149226476u;
         
         ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
         // Clears flag 8 (mask 0xFFF7) on segment 0 always, on segment 1 when the 0x100 bit is
         // clear, and on segment 2 when it is set. The segment Init flagged (2 for clear, 1 for
         // set) keeps its flag.
         L_ReleaseSegments:
         c.V0 = mem.ReadU32((uint)(c.S1 +  100));
         c.V1 = c.V0 <<  1;
         c.V1 = c.V1 +   c.V0;
         c.V1 = c.V1 <<  2;
         c.V1 = c.V1 +   c.V0;
         c.V1 = c.V1 <<  2;
         c.V0 = 2148007936u;
         c.V0 = c.V0 +  28652;
         c.S0 = c.V1 +   c.V0;
         c.S2 = 0;
         if (c.S0 != 0)
         {
            c.A0 = 1;
            c.V1 = 2;
            while (true)
            {
               ZalriVel.Runtime.Interrupts.Poll(c, m);
               if (c.S2 == c.A0)
               {
                  c.V0 = mem.ReadU16((uint)(c.S1 +  48));
                  c.V0 = c.V0 &  0x100;
                  if (c.V0 == 0)
                  {
                     c.V0 = mem.ReadU16((uint)(c.S0 +  50));
                     c.V0 = c.V0 &  65527;
                     mem.WriteU16((uint)(c.S0 +  50), (ushort)c.V0);
                  }
               }
               if (c.S2 == c.V1)
               {
                  c.V0 = mem.ReadU16((uint)(c.S1 +  48));
                  c.V0 = c.V0 &  0x100;
                  if (c.V0 != 0)
                  {
                     c.V0 = mem.ReadU16((uint)(c.S0 +  50));
                     c.V0 = c.V0 &  65527;
                     mem.WriteU16((uint)(c.S0 +  50), (ushort)c.V0);
                  }
               }
               if (c.S2 == 0)
               {
                  c.V0 = mem.ReadU16((uint)(c.S0 +  50));
                  c.V0 = c.V0 &  65527;
                  mem.WriteU16((uint)(c.S0 +  50), (ushort)c.V0);
               }
               c.S0 = mem.ReadU32((uint)(c.S0));
               if (c.S0 == 0) break;
               c.S2 = c.S2 +   1;
            }
            c.S2 = c.S2 +   1;
         }
         // Then S1+86 is cleared, the global word at +12020 is set to 0 and +12028 to 2, and the
         // state moves to the next value.
         c.V0 = 2;
         mem.WriteU16((uint)(c.S1 +  86), 0);
         c.At = 2147942400u;
         mem.WriteU32((uint)(c.At +  12020), 0);
         c.At = 2147942400u;
         mem.WriteU32((uint)(c.At +  12028), c.V0);
         c.V0 = mem.ReadU16((uint)(c.S1 +  44));
         c.V0 = c.V0 +   1;
         goto L_UpdateState;
         // Each frame sets the globals at +12020 to 0 and +12028 to 24, then moves the angle 32
         // toward its end. The end is 4096 when the 0x100 bit is clear and 2048 when set. From
         // 3072 this takes 32 frames (3072 + 32*32 = 4096).
         L_Open:
         c.V0 = 24;
         c.At = 2147942400u;
         mem.WriteU32((uint)(c.At +  12020), 0);
         c.At = 2147942400u;
         mem.WriteU32((uint)(c.At +  12028), c.V0);
         c.V0 = mem.ReadU16((uint)(c.S1 +  48));
         c.V0 = c.V0 &  0x100;
         if (c.V0 == 0)
         {
            c.V0 = mem.ReadU16((uint)(c.S1 +  132));
            c.V0 = c.V0 +  32;
            mem.WriteU16((uint)(c.S1 +  132), (ushort)c.V0);
            // The sum is sign-extended before the compare. Anything at or past 4096 is clamped to
            // 4096, and only an exact 4096 advances the state.
            c.V0 = c.V0 <<  16;
            c.V0 = (uint)((int)c.V0 >>  16);
            c.V0 = (int)c.V0 < 4096 ? 1u : 0;
            if (c.V0 != 0)
            {
               c.V0 = 4096;
            }
            else
            {
               c.V0 = 4096;
               mem.WriteU16((uint)(c.S1 +  132), (ushort)c.V0);
            }
            c.V1 = (uint)(short)mem.ReadU16((uint)(c.S1 +  132));
            c.V0 = 4096;
            if (c.V1 != c.V0) goto L_ReadState;
            c.V0 = mem.ReadU16((uint)(c.S1 +  44));
            c.V0 = c.V0 +   1;
            goto L_UpdateState;
         }
         // In the mirror case, anything at or below 2048 is clamped to 2048, and reaching 2048
         // advances the state.
         c.V0 = mem.ReadU16((uint)(c.S1 +  132));
         c.V0 = c.V0 -  32;
         mem.WriteU16((uint)(c.S1 +  132), (ushort)c.V0);
         c.V0 = c.V0 <<  16;
         c.V0 = (uint)((int)c.V0 >>  16);
         c.V0 = (int)c.V0 < 2049 ? 1u : 0;
         if (c.V0 == 0)
         {
            c.V0 = 2048;
         }
         else
         {
            c.V0 = 2048;
            mem.WriteU16((uint)(c.S1 +  132), (ushort)c.V0);
         }
         c.V1 = (uint)(short)mem.ReadU16((uint)(c.S1 +  132));
         c.V0 = 2048;
         if (c.V1 != c.V0) goto L_ReadState;
         c.V0 = mem.ReadU16((uint)(c.S1 +  44));
         c.V0 = c.V0 +   1;
         goto L_UpdateState;
         // Returns without rendering when the global word at +12028 is 4 or more (signed).
         // Otherwise it writes 8192 (bit set) or 32768 (bit clear) to +12020 and 3 to +12028. This
         // handler never writes the state.
         L_Opened:
         c.V0 = 2147942400u;
         c.V0 = mem.ReadU32((uint)(c.V0 +  12028));
         c.V0 = (int)c.V0 < 4 ? 1u : 0;
         if (c.V0 == 0) goto L_Return;
         c.V0 = mem.ReadU16((uint)(c.S1 +  48));
         c.V0 = c.V0 &  0x100;
         if (c.V0 != 0)
         {
            c.V0 = 8192;
         }
         else
         {
            c.V0 = 32768;
         }
         c.At = 2147942400u;
         mem.WriteU32((uint)(c.At +  12020), c.V0);
         c.V0 = 3;
         c.At = 2147942400u;
         mem.WriteU32((uint)(c.At +  12028), c.V0);
         goto L_ReadState;
         // Writes the opposite pair to +12020 (32768 when the bit is set, 8192 when clear) and 4
         // to +12028. It advances the state once func_801A931C returns zero for the record.
         L_Passing:
         c.V0 = mem.ReadU16((uint)(c.S1 +  48));
         c.V0 = c.V0 &  0x100;
         if (c.V0 != 0)
         {
            c.V0 = 32768;
         }
         else
         {
            c.V0 = 8192;
         }
         c.At = 2147942400u;
         mem.WriteU32((uint)(c.At +  12020), c.V0);
         c.V0 = 4;
         c.At = 2147942400u;
         mem.WriteU32((uint)(c.At +  12028), c.V0);
         c.A0 = c.S1;
         c.RA = 2149227000u;
         func_801A931C(c, m);
         if (c.V0 != 0) goto L_ReadState;
         c.V0 = mem.ReadU16((uint)(c.S1 +  44));
         c.V0 = c.V0 +   1;
         goto L_UpdateState;
         // Writes 0 to +12020 and 4 to +12028, then ramps the angle 32 per frame back toward 3072.
         // The ramp runs down from 4096 when the 0x100 bit is clear and up from 2048 when set,
         // clamping at 3072 either way.
         L_Close:
         c.V0 = 4;
         c.At = 2147942400u;
         mem.WriteU32((uint)(c.At +  12020), 0);
         c.At = 2147942400u;
         mem.WriteU32((uint)(c.At +  12028), c.V0);
         c.V0 = mem.ReadU16((uint)(c.S1 +  48));
         c.V0 = c.V0 &  0x100;
         if (c.V0 == 0)
         {
            c.V0 = mem.ReadU16((uint)(c.S1 +  132));
            c.V0 = c.V0 -  32;
            mem.WriteU16((uint)(c.S1 +  132), (ushort)c.V0);
            c.V0 = c.V0 <<  16;
            c.V0 = (uint)((int)c.V0 >>  16);
            c.V0 = (int)c.V0 < 3073 ? 1u : 0;
            if (c.V0 != 0)
            {
               mem.WriteU16((uint)(c.S1 +  132), 3072);
            }
         }
         else
         {
            c.V0 = mem.ReadU16((uint)(c.S1 +  132));
            c.V0 = c.V0 +  32;
            mem.WriteU16((uint)(c.S1 +  132), (ushort)c.V0);
            c.V0 = c.V0 <<  16;
            c.V0 = (uint)((int)c.V0 >>  16);
            c.V0 = (int)c.V0 < 3072 ? 1u : 0;
            if (c.V0 == 0)
            {
               mem.WriteU16((uint)(c.S1 +  132), 3072);
            }
         }
         // The state holds until the angle is exactly 3072. At that point every segment gets flag
         // 8, the ±6 call runs with A0 = 1615, S1+86 goes back to 1, and L_Closed writes 1 as the
         // new state.
         c.V0 = 3072;
         c.V1 = (uint)(short)mem.ReadU16((uint)(c.S1 +  132));
         c.V0 = 3072;
         if (c.V1 != c.V0) goto L_ReadState;
         c.V0 = mem.ReadU32((uint)(c.S1 +  100));
         c.V1 = c.V0 <<  1;
         c.V1 = c.V1 +   c.V0;
         c.V1 = c.V1 <<  2;
         c.V1 = c.V1 +   c.V0;
         c.V1 = c.V1 <<  2;
         c.V0 = 2148007936u;
         c.V0 = c.V0 +  28652;
         c.S0 = c.V1 +   c.V0;
         if (c.S0 != 0)
         {
            do
            {
               ZalriVel.Runtime.Interrupts.Poll(c, m);
               c.V0 = mem.ReadU16((uint)(c.S0 +  50));
               c.V0 = c.V0 |   8;
               mem.WriteU16((uint)(c.S0 +  50), (ushort)c.V0);
               c.S0 = mem.ReadU32((uint)(c.S0));
            } while (c.S0 != 0);
         }
         c.V0 = mem.ReadU16((uint)(c.S1 +  48));
         c.V0 = c.V0 &  0x100;
         c.A0 = 1615;
         if (c.V0 == 0)
         {
            c.A1 = 96;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32((uint)(c.V0 -  14248));
            c.A2 = 4294967290u;
            c.RA = 2149227284u;
            
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU16((uint)(c.S1 +  48));
            c.V0 = c.V0 &  0x100;
            c.A0 = 1615;
            if (c.V0 == 0) goto L_Closed;
         }
         c.A1 = 96;
         c.V0 = 2147745792u;
         c.V0 = mem.ReadU32((uint)(c.V0 -  14248));
         c.A2 = 6;
         c.RA = 2149227328u;
         
         ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
         L_Closed:
         c.V0 = 1;
         mem.WriteU16((uint)(c.S1 +  86), (ushort)c.V0);
         // Every state change in this method passes through here, with the new value in V0.
         L_UpdateState:
         mem.WriteU16((uint)(c.S1 +  44), (ushort)c.V0);
         // V1 must hold the state when L_Render runs. The jump from the dispatch for states 6 and
         // above arrives with V1 already set.
         L_ReadState:
         c.V1 = mem.ReadU16((uint)(c.S1 +  44));
         L_Render:
         c.V0 = 1;
         c.A0 = 1;
         if (c.V1 != c.V0)
         {
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32((uint)(c.V0 -  14304));
            c.A1 = 32;
            c.RA = 2149227376u;
            
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.A0 = 1;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32((uint)(c.V0 -  14300));
            c.A1 = 1;
            c.RA = 2149227400u;
            
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
         }
         // S4 is S1+2 minus the S1+134 offset Init added, then one step toward the bit's side.
         // With +2 = 104 and offset 4 (bit clear), S4 = 104 - 4 + 1 = 101. With +2 = 96 and offset
         // -4 (bit set), S4 = 96 + 4 - 1 = 99.
         c.A0 = mem.ReadU16((uint)(c.S1 +  2));
         c.V1 = mem.ReadU16((uint)(c.S1 +  134));
         c.V0 = mem.ReadU16((uint)(c.S1 +  48));
         c.V0 = c.V0 &  0x100;
         c.A0 = c.A0 -   c.V1;
         if (c.V0 != 0)
         {
            c.S4 = c.A0 -  1;
         }
         else
         {
            c.S4 = c.A0 +   1;
         }
         c.V0 = mem.ReadU32((uint)(c.S1 +  100));
         c.V1 = c.V0 <<  1;
         c.V1 = c.V1 +   c.V0;
         c.V1 = c.V1 <<  2;
         c.V1 = c.V1 +   c.V0;
         c.V1 = c.V1 <<  2;
         c.V0 = 2148007936u;
         c.V0 = c.V0 +  28652;
         c.S0 = c.V1 +   c.V0;
         // S3 is the signed angle. The angle < 3585 test is saved at SP+16 because T1 need not
         // survive the rcos and rsin calls. FP = (angle & 0x3FF) >> 4, so 0..63, with S6 = FP and
         // S5 = FP + 63. For angle 3600: 3600 & 0x3FF = 528, so FP = 33 and S5 = 96.
         c.V1 = mem.ReadU16((uint)(c.S1 +  132));
         c.S2 = 0;
         if (c.S0 != 0)
         {
            c.V0 = c.V1 <<  16;
            c.S3 = (uint)((int)c.V0 >>  16);
            c.T1 = (int)c.S3 < 3585 ? 1u : 0;
            mem.WriteU32((uint)(c.SP +  16), c.T1);
            c.V0 = c.V1 &  0x3FF;
            c.FP = c.V0 >>  4;
            c.S6 = c.FP;
            c.S5 = c.FP +  63;
            while (true)
            {
               ZalriVel.Runtime.Interrupts.Poll(c, m);
               c.V0 = mem.ReadU16((uint)(c.S0 +  50));
               c.V0 = c.V0 &  8;
               // Segments with flag 8 at +50 are skipped entirely.
               if (c.V0 == 0)
               {
                  c.V0 = mem.ReadU16((uint)(c.S1 +  48));
                  c.V0 = c.V0 &  0x100;
                  if (c.V0 == 0)
                  {
                     c.V0 = 4096;
                     // Bit clear, segment 0: S7 = S4 + (rcos(angle) >> 8) * 2, stored at +8/+32;
                     // an rcos result of 4096 gives 16, doubled to 32, so S7 = S4 + 32. The other
                     // edge at +20/+44 is +8 minus ((rsin >> 4) * 3) >> 7; a result of 4096 gives
                     // 256, then 768, then 6.
                     if (c.S2 == 0)
                     {
                        c.A0 = c.S3;
                        c.RA = 2149227580u;
                        
                        SoTN_main.rcos(c, m);
                        c.V0 = (uint)((int)c.V0 >>  8);
                        c.V0 = c.V0 <<  1;
                        c.V0 = c.S4 +   c.V0;
                        c.S7 = c.V0;
                        c.A0 = c.S3;
                        mem.WriteU16((uint)(c.S0 +  32), (ushort)c.S7);
                        mem.WriteU16((uint)(c.S0 +  8), (ushort)c.S7);
                        c.RA = 2149227612u;
                        
                        SoTN_main.rsin(c, m);
                        c.V0 = (uint)((int)c.V0 >>  4);
                        c.V1 = c.V0 <<  1;
                        c.V1 = c.V1 +   c.V0;
                        c.V0 = mem.ReadU16((uint)(c.S0 +  8));
                        c.V1 = (uint)((int)c.V1 >>  7);
                        c.V0 = c.V0 -   c.V1;
                        mem.WriteU16((uint)(c.S0 +  44), (ushort)c.V0);
                        mem.WriteU16((uint)(c.S0 +  20), (ushort)c.V0);
                        // At angles of 3969 and above, the second edge is forced to one more than
                        // +8 instead.
                        c.V0 = (int)c.S3 < 3969 ? 1u : 0;
                        if (c.V0 == 0)
                        {
                           c.V0 = mem.ReadU16((uint)(c.S0 +  8));
                           c.V0 = c.V0 +   1;
                           mem.WriteU16((uint)(c.S0 +  44), (ushort)c.V0);
                           mem.WriteU16((uint)(c.S0 +  20), (ushort)c.V0);
                        }
                        // The saved angle < 3585 test picks the byte pairs: 177 and 183 below
                        // 3585, 178 and 182 from 3585 up. They go to +12/+36 and +24/+48.
                        c.T1 = mem.ReadU32((uint)(c.SP +  16));
                        if (c.T1 != 0)
                        {
                           c.V0 = 177;
                           mem.WriteU8((uint)(c.S0 +  36), (byte)c.V0);
                           mem.WriteU8((uint)(c.S0 +  12), (byte)c.V0);
                           c.V0 = 183;
                        }
                        else
                        {
                           c.V0 = 178;
                           mem.WriteU8((uint)(c.S0 +  36), (byte)c.V0);
                           mem.WriteU8((uint)(c.S0 +  12), (byte)c.V0);
                           c.V0 = 182;
                        }
                        mem.WriteU8((uint)(c.S0 +  48), (byte)c.V0);
                        mem.WriteU8((uint)(c.S0 +  24), (byte)c.V0);
                        // Segment 0's back triple (+16..+18, +40..+42) gets 63 at exactly 4096,
                        // otherwise 127 - FP, e.g. 94 for FP = 33.
                        c.V0 = 4096;
                        if (c.S3 != c.V0)
                        {
                           c.V0 = 127;
                           goto L_ShadeBackDimmed;
                        }
                        c.V0 = 63;
                        goto L_ShadeBack;
                     }
                     // Later segments span from S4 to S7, the edge segment 0 computed in this
                     // pass. Their front triple gets 63 at exactly 4096, otherwise FP.
                     mem.WriteU16((uint)(c.S0 +  32), (ushort)c.S4);
                     mem.WriteU16((uint)(c.S0 +  8), (ushort)c.S4);
                     mem.WriteU16((uint)(c.S0 +  44), (ushort)c.S7);
                     mem.WriteU16((uint)(c.S0 +  20), (ushort)c.S7);
                     if (c.S3 == c.V0)
                     {
                        c.V0 = 63;
                        goto L_ShadeFront;
                     }
                     mem.WriteU8((uint)(c.S0 +  5), (byte)c.S6);
                     mem.WriteU8((uint)(c.S0 +  6), (byte)c.S6);
                     mem.WriteU8((uint)(c.S0 +  4), (byte)c.S6);
                     mem.WriteU8((uint)(c.S0 +  29), (byte)c.S6);
                     mem.WriteU8((uint)(c.S0 +  30), (byte)c.S6);
                     mem.WriteU8((uint)(c.S0 +  28), (byte)c.S6);
                     goto L_NextSegment;
                  }
                  // Bit set, segment 0: S7 (same rcos formula) goes to +20/+44, and +20 plus the
                  // rsin term goes to +8/+32. Below 2176 that edge is forced to +20 minus 1
                  // instead. Later segments go to L_SideSegment and span S7 - 1 to S4.
                  c.V0 = c.S7 -  1;
                  if (c.S2 != 0) goto L_SideSegment;
                  c.A0 = c.S3;
                  c.RA = 2149227824u;
                  
                  SoTN_main.rcos(c, m);
                  c.V0 = (uint)((int)c.V0 >>  8);
                  c.V0 = c.V0 <<  1;
                  c.V0 = c.S4 +   c.V0;
                  c.S7 = c.V0;
                  c.A0 = c.S3;
                  mem.WriteU16((uint)(c.S0 +  44), (ushort)c.S7);
                  mem.WriteU16((uint)(c.S0 +  20), (ushort)c.S7);
                  c.RA = 2149227856u;
                  
                  SoTN_main.rsin(c, m);
                  c.V0 = (uint)((int)c.V0 >>  4);
                  c.V1 = c.V0 <<  1;
                  c.V1 = c.V1 +   c.V0;
                  c.V0 = mem.ReadU16((uint)(c.S0 +  20));
                  c.V1 = (uint)((int)c.V1 >>  7);
                  c.V0 = c.V0 +   c.V1;
                  mem.WriteU16((uint)(c.S0 +  32), (ushort)c.V0);
                  mem.WriteU16((uint)(c.S0 +  8), (ushort)c.V0);
                  c.V0 = (int)c.S3 < 2176 ? 1u : 0;
                  if (c.V0 != 0)
                  {
                     c.V0 = mem.ReadU16((uint)(c.S0 +  20));
                     c.V0 = c.V0 -   1;
                     mem.WriteU16((uint)(c.S0 +  32), (ushort)c.V0);
                     mem.WriteU16((uint)(c.S0 +  8), (ushort)c.V0);
                  }
                  // Below 2560 the pairs are 178/182, and above 2560 they are 177/183. At exactly
                  // 2560 neither test writes, so the bytes keep their previous values.
                  c.V0 = (int)c.S3 < 2560 ? 1u : 0;
                  if (c.V0 != 0)
                  {
                     c.V0 = 178;
                     mem.WriteU8((uint)(c.S0 +  36), (byte)c.V0);
                     mem.WriteU8((uint)(c.S0 +  12), (byte)c.V0);
                     c.V0 = 182;
                     mem.WriteU8((uint)(c.S0 +  48), (byte)c.V0);
                     mem.WriteU8((uint)(c.S0 +  24), (byte)c.V0);
                  }
                  c.V0 = (int)c.S3 < 2561 ? 1u : 0;
                  if (c.V0 == 0)
                  {
                     c.V0 = 177;
                     mem.WriteU8((uint)(c.S0 +  36), (byte)c.V0);
                     mem.WriteU8((uint)(c.S0 +  12), (byte)c.V0);
                     c.V0 = 183;
                     mem.WriteU8((uint)(c.S0 +  48), (byte)c.V0);
                     mem.WriteU8((uint)(c.S0 +  24), (byte)c.V0);
                  }
                  // Segment 0's front triple gets 127 at exactly 2048, otherwise FP + 63 (S5).
                  c.V0 = 2048;
                  if (c.S3 != c.V0)
                  {
                     c.V0 = 127;
                     goto L_ShadeFrontSide;
                  }
                  c.V0 = 127;
                  L_ShadeFront:
                  mem.WriteU8((uint)(c.S0 +  5), (byte)c.V0);
                  mem.WriteU8((uint)(c.S0 +  6), (byte)c.V0);
                  mem.WriteU8((uint)(c.S0 +  4), (byte)c.V0);
                  mem.WriteU8((uint)(c.S0 +  29), (byte)c.V0);
                  mem.WriteU8((uint)(c.S0 +  30), (byte)c.V0);
                  mem.WriteU8((uint)(c.S0 +  28), (byte)c.V0);
                  goto L_NextSegment;
                  L_ShadeFrontSide:
                  mem.WriteU8((uint)(c.S0 +  5), (byte)c.S5);
                  mem.WriteU8((uint)(c.S0 +  6), (byte)c.S5);
                  mem.WriteU8((uint)(c.S0 +  4), (byte)c.S5);
                  mem.WriteU8((uint)(c.S0 +  29), (byte)c.S5);
                  mem.WriteU8((uint)(c.S0 +  30), (byte)c.S5);
                  mem.WriteU8((uint)(c.S0 +  28), (byte)c.S5);
                  goto L_NextSegment;
                  // Later segments' back triple gets 63 at exactly 2048, otherwise 63 - FP.
                  L_SideSegment:
                  mem.WriteU16((uint)(c.S0 +  32), (ushort)c.V0);
                  mem.WriteU16((uint)(c.S0 +  8), (ushort)c.V0);
                  c.V0 = 2048;
                  mem.WriteU16((uint)(c.S0 +  44), (ushort)c.S4);
                  mem.WriteU16((uint)(c.S0 +  20), (ushort)c.S4);
                  if (c.S3 == c.V0)
                  {
                     c.V0 = 63;
                     goto L_ShadeBack;
                  }
                  c.V0 = 63;
                  L_ShadeBackDimmed:
                  c.V0 = c.V0 -   c.FP;
                  L_ShadeBack:
                  mem.WriteU8((uint)(c.S0 +  17), (byte)c.V0);
                  mem.WriteU8((uint)(c.S0 +  18), (byte)c.V0);
                  mem.WriteU8((uint)(c.S0 +  16), (byte)c.V0);
                  mem.WriteU8((uint)(c.S0 +  41), (byte)c.V0);
                  mem.WriteU8((uint)(c.S0 +  42), (byte)c.V0);
                  mem.WriteU8((uint)(c.S0 +  40), (byte)c.V0);
               }
               // S2 is incremented only when another record follows.
               L_NextSegment:
               c.S0 = mem.ReadU32((uint)(c.S0));
               if (c.S0 == 0) break;
               c.S2 = c.S2 +   1;
            }
            c.S2 = c.S2 +   1;
         }
         // For the grid write, A0 is the low byte of S1+48 and picks a 16-byte table row. A
         // nonzero S1+86 reads the row's first four halfwords; zero reads the four at +8.
         c.V0 = (uint)(short)mem.ReadU16((uint)(c.S1 +  86));
         c.A0 = mem.ReadU8((uint)(c.S1 +  48));
         c.S2 = 0;
         if (c.V0 != 0)
         {
            c.A3 = 2147942400u;
            c.A3 = c.A3 +  12430;
            c.V1 = 2149056512u;
            c.V1 = c.V1 +  1300;
            c.V0 = c.A0 <<  4;
            c.A2 = c.V0 +   c.V1;
            c.A1 = 0xFFFFFFE8;
            // Makes four writes at row offsets -24, -8, 8 and 24 from S1+6. Row and column each
            // add a halfword from the global block at +12430 (+4 for rows, +0 for columns), then
            // are sign-extended from 16 bits and shifted right 4. The cell index is column + row *
            // stride * 16, where stride is the word at block +22.
            while (true)
            {
               ZalriVel.Runtime.Interrupts.Poll(c, m);
               c.V0 = mem.ReadU16((uint)(c.S1 +  6));
               c.V1 = mem.ReadU16((uint)(c.A3 +  4));
               c.V0 = c.V0 +   c.A1;
               c.V0 = c.V0 +   c.V1;
               c.V0 = c.V0 <<  16;
               c.V1 = mem.ReadU32((uint)(c.A3 +  22));
               c.V0 = (uint)((int)c.V0 >>  20);
               // The signed 64-bit product is split into LO and HI; only LO is used below.
               long product = (long)(int)c.V0 * (long)(int)c.V1;
               c.LO = (uint)product;
               c.HI = (uint)(product >> 32);
               c.A0 = mem.ReadU16((uint)(c.A2));
               c.A2 = c.A2 +   2;
               c.S2 = c.S2 +   1;
               c.S4 = mem.ReadU16((uint)(c.S1 +  2));
               c.V1 = mem.ReadU16((uint)(c.A3));
               c.V1 = c.S4 +   c.V1;
               c.V1 = c.V1 <<  16;
               c.V1 = (uint)((int)c.V1 >>  20);
               c.V0 = c.LO;
               c.V0 = c.V0 <<  4;
               // The halfword lands at twice the cell index past the pointer stored at +12420.
               // Example: S1+6 = 128, block +4 = 0 and offset -24 give 104, so row 6; stride 2
               // gives 12 * 16 = 192. S1+2 = 80 with block +0 = 0 gives column 5, so index 197 and
               // byte offset 394.
               c.V0 = c.V1 +   c.V0;
               c.V1 = 2147942400u;
               c.V1 = mem.ReadU32((uint)(c.V1 +  12420));
               c.V0 = c.V0 <<  1;
               c.V0 = c.V0 +   c.V1;
               mem.WriteU16((uint)(c.V0), (ushort)c.A0);
               // S2 counts to four. After the fourth write the loop ends and the method returns.
               c.V0 = (int)c.S2 < 4 ? 1u : 0;
               if (c.V0 == 0) break;
               c.A1 = c.A1 +   16;
            }
            c.A1 = c.A1 +   16;
            goto L_Return;
         }
         // These are the same four writes for S1+86 equal to zero, reading the halfwords at +8 of
         // the row.
         c.A3 = 2147942400u;
         c.A3 = c.A3 +  12430;
         c.V1 = 2149056512u;
         c.V1 = c.V1 +  1300;
         c.V0 = c.A0 <<  4;
         c.A2 = c.V0 +   c.V1;
         c.A1 = 0xFFFFFFE8;
         while (true)
         {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16((uint)(c.S1 +  6));
            c.V1 = mem.ReadU16((uint)(c.A3 +  4));
            c.V0 = c.V0 +   c.A1;
            c.V0 = c.V0 +   c.V1;
            c.V0 = c.V0 <<  16;
            c.V1 = mem.ReadU32((uint)(c.A3 +  22));
            c.V0 = (uint)((int)c.V0 >>  20);
            long product = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.A0 = mem.ReadU16((uint)(c.A2 +  8));
            c.A2 = c.A2 +   2;
            c.S2 = c.S2 +   1;
            c.S4 = mem.ReadU16((uint)(c.S1 +  2));
            c.V1 = mem.ReadU16((uint)(c.A3));
            c.V1 = c.S4 +   c.V1;
            c.V1 = c.V1 <<  16;
            c.V1 = (uint)((int)c.V1 >>  20);
            c.V0 = c.LO;
            c.V0 = c.V0 <<  4;
            c.V0 = c.V1 +   c.V0;
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32((uint)(c.V1 +  12420));
            c.V0 = c.V0 <<  1;
            c.V0 = c.V0 +   c.V1;
            mem.WriteU16((uint)(c.V0), (ushort)c.A0);
            c.V0 = (int)c.S2 < 4 ? 1u : 0;
            if (c.V0 == 0) break;
            c.A1 = c.A1 +   16;
         }
         c.A1 = c.A1 +   16;
         // Restores S0–S7, FP and RA from the frame and pops its 64 bytes. The early exits from
         // Init and L_Opened and the first grid loop also arrive here.
         L_Return:
         c.RA = mem.ReadU32((uint)(c.SP +  60));
         c.FP = mem.ReadU32((uint)(c.SP +  56));
         c.S7 = mem.ReadU32((uint)(c.SP +  52));
         c.S6 = mem.ReadU32((uint)(c.SP +  48));
         c.S5 = mem.ReadU32((uint)(c.SP +  44));
         c.S4 = mem.ReadU32((uint)(c.SP +  40));
         c.S3 = mem.ReadU32((uint)(c.SP +  36));
         c.S2 = mem.ReadU32((uint)(c.SP +  32));
         c.S1 = mem.ReadU32((uint)(c.SP +  28));
         c.S0 = mem.ReadU32((uint)(c.SP +  24));
         c.SP = c.SP +   64;
      }
   }
}
