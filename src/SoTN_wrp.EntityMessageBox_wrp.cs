/*
 * These methods manipulate game entities through a shared CpuContext register set and a PSMemory
 * view. Each one saves the registers it reuses, plus RA, in a stack frame below SP and restores
 * them before returning. Arguments arrive in A0-A3, with extra ones in the caller's stack words,
 * and results return in V0. EntityMessageBox_wrp is a state machine driven by the halfword at
 * entity+44: it initializes, clears and lays out a chain of nodes, fills a buffer through
 * BlitChar_wrp and uploads it, animates the nodes, then counts down to DestroyEntity_wrp.
 * CheckColliderOffsets_wrp turns a list of offset pairs into a bit mask, and the other two methods
 * spawn child entities through AllocEntity_wrp.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace  Recompiled;

public static partial class SoTN_wrp
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityMessageBox_wrp(CpuContext c, IMemory m)
    {
        var q = (PSMemory)m;
        // Reserve an 80-byte frame; S0-S3 and RA are saved at SP+56..72 and reloaded at L00391B6C
        // before SP is released.
        c.SP -= 80;
        q.WriteU32(c.SP + 56, c.S0);
        // S0 holds the entity pointer from here on, so every +offset field access below is
        // relative to the entity passed in A0.
        c.S0 = c.A0;
        q.WriteU32(c.SP + 72, c.RA);
        q.WriteU32(c.SP + 68, c.S3);
        q.WriteU32(c.SP + 64, c.S2);
        q.WriteU32(c.SP + 60, c.S1);
        c.V1 = q.ReadU16(c.S0 + 44);
        // The compare is unsigned, so only states 0-4 index the jump table; a value of 5 or more
        // goes straight to the exit and the call does nothing.
        c.V0 = (uint)(((uint)c.V1 < 5) ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
            goto L00391B6C;
        }
        c.V0 = c.V1 << 2;
        // The handler word is read from fixed base+28544+state*4, so state 3 reads base+28556;
        // known words jump to the local labels, and any other word is run through Dispatcher.Call
        // and the method returns at once.
        c.At = 2149056512;
        c.At = c.At + c.V0;
        c.V0 = q.ReadU32(c.At + 28544);
        switch (c.V0)
        {
            case 2149117708:
                goto L003914CC;
            case 2149117936:
                goto L00391530;
            case 2149118412:
                goto L00391724;
            case 2149118628:
                goto L0039179C;
            case 2149118888:
                goto L003918A8;
        }
        Dispatcher.Call(c, m, c.V0);
        return;
        // State 0 initializes the entity from the descriptor at base+1100 and then sets up the
        // rest of its fields.
        L003914CC:
        c.A0 = 2149056512;
        c.A0 = c.A0 + 1100;
        c.RA = 2149117724;
        InitializeEntity_wrp(c, m);
        // OR with 65536 sets bit 16 of the flags at +52; XOR with 134217728 then toggles bit 27,
        // clearing it if it was set and setting it otherwise.
        c.V1 = 65536;
        c.V0 = q.ReadU32(c.S0 + 52);
        c.A0 = q.ReadU16(c.S0 + 48);
        c.V0 = c.V0 | c.V1;
        c.V1 = 134217728;
        c.V0 = c.V0 ^ c.V1;
        q.WriteU32(c.S0 + 52, c.V0);
        // A zero +48 becomes 96, and a nonzero value is kept; state 4 compares its counter against
        // +48, so this value sets how many calls that state lasts.
        if (c.A0 == 0)
        {
            c.V0 = 96;
            q.WriteU16(c.S0 + 48, (ushort)(c.V0 & 0xFFFF));
        }
        // A function pointer read from a fixed address is called with A0=4 and A1=3; the low 16
        // bits of its V0, sign-extended, become a slot index.
        c.A0 = 4;
        c.V0 = 2147745792;
        c.V0 = q.ReadU32(c.V0 - 14408);
        c.A1 = 3;
        c.RA = 2149117788;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295;
        // When the index is -1, the state is written back as 0, so the next call repeats state 0.
        if (c.A0 == c.V0)
        {
            c.V0 = c.A0 << 1;
            q.WriteU16(c.S0 + 44, (ushort)0);
            goto L00391B6C;
        }
        // The shifts multiply the index by 52, computing ((3n)*4+n)*4; for n=2 the steps are 6,
        // 24, 26, 104, so A1 = base+28652+104. The index is kept at +100 and bit 23 of the flags
        // is set.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 28652;
        c.A1 = c.V0 + c.V1;
        c.V0 = q.ReadU32(c.S0 + 52);
        c.V1 = 8388608;
        q.WriteU32(c.S0 + 100, c.A0);
        c.V0 = c.V0 | c.V1;
        q.WriteU32(c.S0 + 52, c.V0);
        // The slot address itself is the first node of a singly linked chain in which each node's
        // first word points to the next node and zero ends the chain; halfword +50 of each node is
        // set to 8.
        if (c.A1 != 0)
        {
            c.V0 = 8;
            do {
            Interrupts.Poll(c, m);
              q.WriteU16(c.A1 + 50, (ushort)(c.V0 & 0xFFFF));
              c.A1 = q.ReadU32(c.A1);
            } while (c.A1 != 0);
        }
        // The first two bytes at the pointer in +124 are copied to +128 and +130, and the pointer
        // advances by 2; later states use these two values as the buffer dimensions.
        c.A0 = q.ReadU32(c.S0 + 124);
        c.V0 = q.ReadU8(c.A0);
        q.WriteU16(c.S0 + 128, (ushort)(c.V0 & 0xFFFF));
        c.V0 = q.ReadU32(c.S0 + 124);
        c.V1 = q.ReadU8(c.A0 + 1);
        c.V0 = c.V0 + 2;
        q.WriteU32(c.S0 + 124, c.V0);
        q.WriteU16(c.S0 + 130, (ushort)(c.V1 & 0xFFFF));
        goto L00391B6C;
        // State 1 builds four halfwords at SP+32 (0, 384, 64, +130) and passes their address in A0
        // to ClearImage, with A1-A3 set to zero.
        L00391530:
        c.A0 = c.SP + 32;
        c.A1 = 0;
        c.A2 = 0;
        c.V0 = 384;
        q.WriteU16(c.SP + 34, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 64;
        q.WriteU16(c.SP + 32, (ushort)(0));
        q.WriteU16(c.SP + 36, (ushort)(c.V0 & 0xFFFF));
        c.V0 = q.ReadU16(c.S0 + 130);
        c.A3 = 0;
        q.WriteU16(c.SP + 38, (ushort)(c.V0 & 0xFFFF));
        c.RA = 2149117984;
        SoTN_main.ClearImage(c, m);
        // The slot address is recomputed from the index at +100 with the same times-52 step used
        // in state 0.
        c.V1 = q.ReadU32(c.S0 + 100);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 28652;
        c.A1 = c.V0 + c.V1;
        c.A2 = 0;
        if (c.A1 != 0)
        {
            c.A0 = 128;
            while (true) {
            Interrupts.Poll(c, m);
              c.V0 = 3;
              // Node 0 is centred on the entity: +8 = x(+2) - (+128)/2 and +10 = y(+6) - (+130)/2.
              // For example, x=160 and +128=64 give 128.
              if (c.A2 == 0)
              {
                  c.V0 = 6;
                  q.WriteU8(c.A1 + 7, (byte)(c.V0 & 0xFF));
                  c.V0 = 16;
                  q.WriteU16(c.A1 + 26, (ushort)(c.V0 & 0xFFFF));
                  c.V0 = q.ReadU16(c.S0 + 128);
                  c.V1 = q.ReadU16(c.S0 + 2);
                  c.V0 = c.V0 >> 1;
                  c.V1 = c.V1 - c.V0;
                  q.WriteU16(c.A1 + 8, (ushort)(c.V1 & 0xFFFF));
                  c.V0 = q.ReadU16(c.S0 + 130);
                  c.V1 = q.ReadU16(c.S0 + 6);
                  q.WriteU8(c.A1 + 12, (byte)(0));
                  q.WriteU8(c.A1 + 13, (byte)(c.A0 & 0xFF));
                  c.V0 = c.V0 >> 1;
                  c.V1 = c.V1 - c.V0;
                  q.WriteU16(c.A1 + 10, (ushort)(c.V1 & 0xFFFF));
                  c.V0 = q.ReadU8(c.S0 + 128);
                  q.WriteU8(c.A1 + 24, (byte)(c.V0 & 0xFF));
                  c.V1 = q.ReadU8(c.S0 + 130);
                  c.V0 = 417;
                  q.WriteU16(c.A1 + 14, (ushort)(c.V0 & 0xFFFF));
                  c.V0 = 509;
                  q.WriteU16(c.A1 + 38, (ushort)(c.V0 & 0xFFFF));
                  c.V0 = 8;
                  q.WriteU16(c.A1 + 50, (ushort)(c.V0 & 0xFFFF));
                  q.WriteU8(c.A1 + 25, (byte)(c.V1 & 0xFF));
              }
              else
              {
                  // Each later node gets a left edge x-half-4 at +8/+32 and a right edge x+half+4
                  // at +20/+44; with x=160 and half=32 these are 124 and 196. Its four bytes are
                  // cleared first, and the branch below then sets them to 128.
                  q.WriteU8(c.A1 + 7, (byte)(c.V0 & 0xFF));
                  c.V1 = q.ReadU16(c.S0 + 128);
                  c.V0 = q.ReadU16(c.S0 + 2);
                  c.V1 = c.V1 >> 1;
                  c.V0 = c.V0 - c.V1;
                  c.V0 = c.V0 - 4;
                  q.WriteU16(c.A1 + 32, (ushort)(c.V0 & 0xFFFF));
                  q.WriteU16(c.A1 + 8, (ushort)(c.V0 & 0xFFFF));
                  c.V1 = q.ReadU16(c.S0 + 128);
                  c.V0 = q.ReadU16(c.S0 + 2);
                  q.WriteU8(c.A1 + 40, (byte)(0));
                  q.WriteU8(c.A1 + 28, (byte)(0));
                  q.WriteU8(c.A1 + 16, (byte)(0));
                  q.WriteU8(c.A1 + 4, (byte)(0));
                  q.WriteU8(c.A1 + 41, (byte)(0));
                  q.WriteU8(c.A1 + 29, (byte)(0));
                  q.WriteU8(c.A1 + 17, (byte)(0));
                  q.WriteU8(c.A1 + 5, (byte)(0));
                  q.WriteU8(c.A1 + 42, (byte)(0));
                  q.WriteU8(c.A1 + 30, (byte)(0));
                  q.WriteU8(c.A1 + 18, (byte)(0));
                  q.WriteU8(c.A1 + 6, (byte)(0));
                  c.V1 = c.V1 >> 1;
                  c.V0 = c.V0 + c.V1;
                  c.V0 = c.V0 + 4;
                  q.WriteU16(c.A1 + 44, (ushort)(c.V0 & 0xFFFF));
                  q.WriteU16(c.A1 + 20, (ushort)(c.V0 & 0xFFFF));
                  // Node 1 gets the top edge y-(+130)/2-4 and sets bytes +6/+18/+30/+42; every
                  // node after it gets y+(+130)/2+4 and sets bytes +5/+17/+29/+41.
                  c.V0 = 1;
                  if (c.A2 == c.V0)
                  {
                      c.V1 = q.ReadU16(c.S0 + 130);
                      c.V0 = q.ReadU16(c.S0 + 6);
                      q.WriteU8(c.A1 + 42, (byte)(c.A0 & 0xFF));
                      q.WriteU8(c.A1 + 30, (byte)(c.A0 & 0xFF));
                      q.WriteU8(c.A1 + 18, (byte)(c.A0 & 0xFF));
                      q.WriteU8(c.A1 + 6, (byte)(c.A0 & 0xFF));
                      c.V1 = c.V1 >> 1;
                      c.V0 = c.V0 - c.V1;
                      c.V0 = c.V0 - 4;
                  }
                  else
                  {
                      c.V1 = q.ReadU16(c.S0 + 130);
                      c.V0 = q.ReadU16(c.S0 + 6);
                      q.WriteU8(c.A1 + 41, (byte)(c.A0 & 0xFF));
                      q.WriteU8(c.A1 + 29, (byte)(c.A0 & 0xFF));
                      q.WriteU8(c.A1 + 17, (byte)(c.A0 & 0xFF));
                      q.WriteU8(c.A1 + 5, (byte)(c.A0 & 0xFF));
                      c.V1 = c.V1 >> 1;
                      c.V0 = c.V0 + c.V1;
                      c.V0 = c.V0 + 4;
                  }
                  q.WriteU16(c.A1 + 46, (ushort)(c.V0 & 0xFFFF));
                  q.WriteU16(c.A1 + 34, (ushort)(c.V0 & 0xFFFF));
                  q.WriteU16(c.A1 + 22, (ushort)(c.V0 & 0xFFFF));
                  q.WriteU16(c.A1 + 10, (ushort)(c.V0 & 0xFFFF));
                  c.V0 = 508;
                  q.WriteU16(c.A1 + 38, (ushort)(c.V0 & 0xFFFF));
                  c.V0 = 17;
                  q.WriteU16(c.A1 + 50, (ushort)(c.V0 & 0xFFFF));
              }
              c.A1 = q.ReadU32(c.A1);
              if (c.A1 == 0) break;
              c.A2 = c.A2 + 1;
            }
            c.A2 = c.A2 + 1;
        }
        // The state advances by one through the shared store at L00391868.
        c.V0 = q.ReadU16(c.S0 + 44);
        c.V0 = c.V0 + 1;
        goto L00391868;
        // State 2 computes the byte count as (+128>>1)*(+130) using a signed product, so 64 and 16
        // give 512. It zeroes that many bytes from base-4124; a count of zero or less skips the
        // clearing.
        L00391724:
        c.V0 = q.ReadU16(c.S0 + 128);
        c.V1 = q.ReadU16(c.S0 + 130);
        c.V0 = c.V0 >> 1;
        var w = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)w;
        c.HI = (uint)(w >> 32);
        c.S2 = 2148007936;
        c.S2 = c.S2 - 4124;
        c.S1 = c.S2;
        c.A0 = q.ReadU32(c.S0 + 124);
        c.A2 = 0;
        c.V0 = c.LO;
        q.WriteU16(c.SP + 40, (ushort)(0));
        if ((int)c.V0 > 0)
        {
            while (true) {
            Interrupts.Poll(c, m);
              q.WriteU8(c.S1, (byte)(0));
              c.V0 = q.ReadU16(c.S0 + 128);
              c.V1 = q.ReadU16(c.S0 + 130);
              c.V0 = c.V0 >> 1;
              var x = (long)(int)c.V0 * (long)(int)c.V1;
              c.LO = (uint)x;
              c.HI = (uint)(x >> 32);
              c.A2 = c.A2 + 1;
              c.V0 = c.LO;
              c.V0 = (uint)(((int)c.A2 < (int)c.V0) ? 1 : 0);
              if (c.V0 == 0) break;
              c.S1 = c.S1 + 1;
            }
            c.S1 = c.S1 + 1;
            c.S1 = c.S2;
        }
        // A zero byte ends the string. A byte equal to S3 (1) moves the write position to buffer +
        // (+128)*8 and resets the halfword at SP+40.
        c.S3 = 1;
        while (true) {
        Interrupts.Poll(c, m);
          c.V0 = q.ReadU8(c.A0);
          c.A1 = 0;
          if (c.V0 == 0) break;
          c.A1 = c.SP + 40;
          if (c.V0 == c.S3)
          {
              c.V0 = q.ReadU16(c.S0 + 128);
              c.A0 = c.A0 + 1;
              q.WriteU16(c.SP + 40, (ushort)(0));
              c.V0 = c.V0 << 3;
              c.S1 = c.S2 + c.V0;
              continue;
          }
          // Any other byte calls BlitChar_wrp with A0 = the string pointer, A1 = SP+40, A2 = the
          // write position and A3 = (+128)/2; its V0 becomes the next string pointer.
          c.A3 = q.ReadU16(c.S0 + 128);
          c.A2 = c.S1;
          c.A3 = c.A3 >> 1;
          c.RA = 2149118572;
          BlitChar_wrp(c, m);
          c.A0 = c.V0;
        }
        // LoadTPage takes the buffer in A0, with A1-A3 zero and stack arguments 384, +128 and
        // +130; the jump to L003918F8 then clears the counter and advances the state.
        c.A0 = c.S2;
        c.V0 = 384;
        q.WriteU32(c.SP + 16, c.V0);
        c.V0 = q.ReadU16(c.S0 + 128);
        c.A2 = 0;
        q.WriteU32(c.SP + 20, c.V0);
        c.V0 = q.ReadU16(c.S0 + 130);
        c.A3 = 0;
        q.WriteU32(c.SP + 24, c.V0);
        c.RA = 2149118620;
        SoTN_main.LoadTPage(c, m);
        goto L003918F8;
        // State 3 increments the counter at +134 and, unlike states 0 and 1, starts the walk at
        // the node named by the slot's first word, not at the slot itself.
        L0039179C:
        c.V0 = q.ReadU16(c.S0 + 134);
        c.V1 = q.ReadU32(c.S0 + 100);
        c.V0 = c.V0 + 1;
        q.WriteU16(c.S0 + 134, (ushort)(c.V0 & 0xFFFF));
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 2148007936;
        c.At = c.At + c.V0;
        c.A1 = q.ReadU32(c.At + 28652);
        c.A2 = 0;
        if (c.A1 != 0)
        {
            while (true) {
            Interrupts.Poll(c, m);
              c.V0 = q.ReadU16(c.S0 + 130);
              c.V1 = q.ReadU16(c.S0 + 134);
              c.V0 = c.V0 + 8;
              var y = (long)(int)c.V0 * (long)(int)c.V1;
              c.LO = (uint)y;
              c.HI = (uint)(y >> 32);
              c.V0 = c.LO;
              // The offset is ((+130)+8)*counter/8, where the +7 makes the arithmetic shift round
              // toward zero for negative products; with +130=16 and counter=3, 24*3=72 gives an
              // offset of 9.
              if ((int)c.V0 < 0)
              {
                  c.V0 = c.V0 + 7;
              }
              c.V0 = (uint)((int)c.V0 >> 3);
              // The first node walked moves +34/+46 to its +10 plus the offset. Later nodes move
              // +10/+22 to their +34 minus the offset. In each case, two bytes drop by 16.
              if (c.A2 == 0)
              {
                  c.V1 = q.ReadU16(c.A1 + 10);
                  c.A0 = q.ReadU8(c.A1 + 18);
                  c.V1 = c.V1 + c.V0;
                  c.A0 = c.A0 - 16;
                  q.WriteU16(c.A1 + 46, (ushort)(c.V1 & 0xFFFF));
                  q.WriteU16(c.A1 + 34, (ushort)(c.V1 & 0xFFFF));
                  q.WriteU8(c.A1 + 18, (byte)(c.A0 & 0xFF));
                  q.WriteU8(c.A1 + 6, (byte)(c.A0 & 0xFF));
              }
              else
              {
                  c.V1 = q.ReadU16(c.A1 + 34);
                  c.A0 = q.ReadU8(c.A1 + 41);
                  c.V1 = c.V1 - c.V0;
                  c.A0 = c.A0 - 16;
                  q.WriteU16(c.A1 + 22, (ushort)(c.V1 & 0xFFFF));
                  q.WriteU16(c.A1 + 10, (ushort)(c.V1 & 0xFFFF));
                  q.WriteU8(c.A1 + 41, (byte)(c.A0 & 0xFF));
                  q.WriteU8(c.A1 + 29, (byte)(c.A0 & 0xFF));
              }
              c.A1 = q.ReadU32(c.A1);
              if (c.A1 == 0) break;
              c.A2 = c.A2 + 1;
            }
            c.A2 = c.A2 + 1;
        }
        // The animation runs for 8 calls; on the eighth, execution falls into the tail that resets
        // +134 and advances to state 4.
        c.V1 = q.ReadU16(c.S0 + 134);
        c.V0 = 8;
        if (c.V1 != c.V0) goto L00391B6C;
        L003918F8:
        c.V0 = q.ReadU16(c.S0 + 44);
        q.WriteU16(c.S0 + 134, (ushort)(0));
        c.V0 = c.V0 + 1;
        L00391868:
        q.WriteU16(c.S0 + 44, (ushort)(c.V0 & 0xFFFF));
        goto L00391B6C;
        // State 4 zeroes halfword +50 of the slot (28702-28652 = 50) on each call and counts calls
        // in +134, which the state 3 exit left at 0.
        L003918A8:
        c.V1 = q.ReadU32(c.S0 + 100);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 2148007936;
        c.At = c.At + c.V0;
        q.WriteU16(c.At + 28702, (ushort)(0));
        c.V0 = q.ReadU16(c.S0 + 134);
        c.V0 = c.V0 + 1;
        q.WriteU16(c.S0 + 134, (ushort)(c.V0 & 0xFFFF));
        c.V1 = q.ReadU16(c.S0 + 134);
        // Destruction happens once the counter exceeds +48; with the default of 96, that is the
        // 97th call in this state.
        c.V0 = q.ReadU16(c.S0 + 48);
        c.V0 = (uint)(((uint)c.V0 < (uint)c.V1) ? 1 : 0);
        if (c.V0 != 0)
        {
            c.A0 = c.S0;
            c.RA = 2149118976;
            DestroyEntity_wrp(c, m);
        }
        L00391B6C:
        c.RA = q.ReadU32(c.SP + 72);
        c.S3 = q.ReadU32(c.SP + 68);
        c.S2 = q.ReadU32(c.SP + 64);
        c.S1 = q.ReadU32(c.SP + 60);
        c.S0 = q.ReadU32(c.SP + 56);
        c.SP = c.SP + 80;
        return;
    }
    /// <summary>
    /// Walks halfword pairs from A0 until a first halfword reads 255. For each pair it builds x =
    /// base x plus the first value (minus it when A1's low byte is 0) and y = base y plus the
    /// second value, reading the base from a structure whose pointer is at a fixed address. It
    /// calls a function pointer with A0=x, A1=y, A2=SP+16 and A3=0, then returns the collected
    /// bits, masked to 8, in V0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CheckColliderOffsets_wrp(CpuContext c, IMemory m)
    {
        var q = (PSMemory)m;
        c.SP -= 88;
        q.WriteU32(c.SP + 72, c.S0);
        c.S0 = c.A0;
        q.WriteU32(c.SP + 76, c.S1);
        c.S1 = 0;
        q.WriteU32(c.SP + 80, c.S2);
        c.S2 = c.A1;
        c.V0 = 255;
        q.WriteU32(c.SP + 84, c.RA);
        while (true) {
          c.V1 = (uint)(int)(short)q.ReadU16(c.S0);
          c.A0 = q.ReadU16(c.S0);
          if (c.V1 == c.V0)
          {
              c.V0 = c.S2 & 255;
              break;
          }
          c.V0 = c.S2 & 255;
        Interrupts.Poll(c, m);
          // The mask shifts left before the new bit is ORed in, so the first pair ends up in the
          // highest used bit; three pairs with results 1,0,1 give 5, and more than eight pairs
          // push the early bits out of the mask.
          c.S1 = c.S1 << 1;
          if (c.V0 != 0)
          {
              c.V0 = 2147942400;
              c.V0 = q.ReadU32(c.V0 - 15432);
              c.V0 = q.ReadU16(c.V0 + 2);
              c.S0 = c.S0 + 2;
              c.V0 = c.V0 + c.A0;
          }
          else
          {
              c.V0 = 2147942400;
              c.V0 = q.ReadU32(c.V0 - 15432);
              c.V1 = q.ReadU16(c.S0);
              c.V0 = q.ReadU16(c.V0 + 2);
              c.S0 = c.S0 + 2;
              c.V0 = c.V0 - c.V1;
          }
          // The shift pair truncates x to a signed 16-bit value, and A1 is truncated the same way
          // below.
          c.A0 = c.V0;
          c.A0 = c.A0 << 16;
          c.A0 = (uint)((int)c.A0 >> 16);
          c.V0 = 2147942400;
          c.V0 = q.ReadU32(c.V0 - 15432);
          c.A2 = c.SP + 16;
          c.A1 = q.ReadU16(c.V0 + 6);
          c.V0 = q.ReadU16(c.S0);
          c.A3 = 0;
          c.A1 = c.A1 + c.V0;
          c.A1 = c.A1 << 16;
          c.V0 = 2147745792;
          c.V0 = q.ReadU32(c.V0 - 14404);
          c.A1 = (uint)((int)c.A1 >> 16);
          c.RA = 2149119172;
          Dispatcher.Call(c, m, c.V0);
          // Only bit 0 of the word the callee writes at SP+16 is used; S0 then steps past the
          // second halfword, so each pair consumes 4 bytes.
          c.V0 = q.ReadU32(c.SP + 16);
          c.V0 = c.V0 & 1;
          c.S0 = c.S0 + 2;
          if (c.V0 != 0)
          {
              c.S1 = c.S1 | 1;
          }
          c.V0 = 255;
        }
        c.V0 = c.S1 & 255;
        c.RA = q.ReadU32(c.SP + 84);
        c.S2 = q.ReadU32(c.SP + 80);
        c.S1 = q.ReadU32(c.SP + 76);
        c.S0 = q.ReadU32(c.SP + 72);
        c.SP = c.SP + 88;
        return;
    }
    /// <summary>
    /// The method acts only when +44 is 0 or 1. State 0 initializes from base+1148 and records the
    /// +38 halfword of the entity pointed to by +128 at +140, then runs the state 1 work in the
    /// same call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityUnkId13_wrp(CpuContext c, IMemory m)
    {
        var q = (PSMemory)m;
        c.SP -= 32;
        q.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        q.WriteU32(c.SP + 24, c.RA);
        q.WriteU32(c.SP + 20, c.S1);
        c.V1 = q.ReadU16(c.S0 + 44);
        c.V0 = 1;
        if (c.V1 != 0)
        {
            if (c.V1 != c.V0) goto L00391D3C;
            goto L00391C6C;
        }
        c.A0 = 2149056512;
        c.A0 = c.A0 + 1148;
        c.RA = 2149119316;
        InitializeEntity_wrp(c, m);
        c.V0 = q.ReadU32(c.S0 + 128);
        c.V0 = q.ReadU16(c.V0 + 38);
        q.WriteU16(c.S0 + 140, (ushort)(c.V0 & 0xFFFF));
        // The byte at +124 counts calls: it is incremented each time, and a spawn happens only
        // when its old value is 5 or more, so starting from 0 every sixth call spawns and resets
        // the counter to 0.
        L00391C6C:
        c.V0 = q.ReadU8(c.S0 + 124);
        c.V1 = c.V0 + 1;
        c.V0 = (uint)(((uint)c.V0 < 5) ? 1 : 0);
        q.WriteU8(c.S0 + 124, (byte)(c.V1 & 0xFF));
        if (c.V0 == 0)
        {
            c.A0 = 2148007936;
            c.A0 = c.A0 - 10152;
            c.A1 = c.A0 + 6016;
            c.RA = 2149119376;
            AllocEntity_wrp(c, m);
            c.S1 = c.V0;
            c.A0 = 2;
            // If allocation fails, nothing is spawned but the counter still resets. Otherwise
            // CreateEntityFromEntity_wrp gets A0=2, A1 = this entity and A2 = the new one, and the
            // child then gets +38=2, a fixed +40 pointer and this entity's +48.
            if (c.S1 != 0)
            {
                c.A1 = c.S0;
                c.A2 = c.S1;
                c.RA = 2149119400;
                CreateEntityFromEntity_wrp(c, m);
                c.V0 = 2;
                q.WriteU16(c.S1 + 38, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 2149122048;
                c.V0 = c.V0 - 10092;
                q.WriteU32(c.S1 + 40, c.V0);
                c.V0 = q.ReadU16(c.S0 + 48);
                q.WriteU16(c.S1 + 48, (ushort)(c.V0 & 0xFFFF));
            }
            q.WriteU8(c.S0 + 124, (byte)(0));
        }
        // This entity copies x (+2) and y (+6) from the entity at +128 and destroys itself once
        // that entity's +38 no longer equals the value recorded at +140.
        c.V0 = q.ReadU32(c.S0 + 128);
        c.V1 = q.ReadU32(c.S0 + 128);
        c.V0 = q.ReadU16(c.V0 + 2);
        q.WriteU16(c.S0 + 2, (ushort)(c.V0 & 0xFFFF));
        c.V0 = q.ReadU16(c.V1 + 6);
        c.V1 = q.ReadU32(c.S0 + 128);
        q.WriteU16(c.S0 + 6, (ushort)(c.V0 & 0xFFFF));
        c.V1 = q.ReadU16(c.V1 + 38);
        c.V0 = q.ReadU16(c.S0 + 140);
        if (c.V1 != c.V0)
        {
            c.A0 = c.S0;
            c.RA = 2149119496;
            DestroyEntity_wrp(c, m);
        }
        L00391D3C:
        c.RA = q.ReadU32(c.SP + 24);
        c.S1 = q.ReadU32(c.SP + 20);
        c.S0 = q.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
        return;
    }
    /// <summary>
    /// Spawns A1&amp;255 entities next to the entity in A0. The x position is source x + A3 plus
    /// the step times i, where the step is the sign-extended halfword of the caller's stack word at
    /// +24. The y position is source y + the caller's stack word at +16. The spawn index starts at
    /// the byte in the caller's stack word at +20.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityExplosionVariantsSpawner_wrp(CpuContext c, IMemory m)
    {
        var q = (PSMemory)m;
        c.SP -= 64;
        // With the 64-byte frame, SP+80, +84 and +88 are the caller's stack arguments at +16, +20
        // and +24.
        c.V1 = q.ReadU32(c.SP + 80);
        q.WriteU32(c.SP + 36, c.S3);
        c.S3 = c.A0;
        q.WriteU32(c.SP + 24, c.S0);
        c.S0 = 0;
        q.WriteU32(c.SP + 40, c.S4);
        c.S4 = c.A1;
        q.WriteU32(c.SP + 52, c.S7);
        q.WriteU32(c.SP + 60, c.RA);
        q.WriteU32(c.SP + 56, c.FP);
        q.WriteU32(c.SP + 48, c.S6);
        q.WriteU32(c.SP + 44, c.S5);
        q.WriteU32(c.SP + 32, c.S2);
        q.WriteU32(c.SP + 28, c.S1);
        c.V0 = q.ReadU16(c.S3 + 6);
        c.S2 = q.ReadU8(c.SP + 84);
        c.FP = c.V0 + c.V1;
        c.V0 = q.ReadU16(c.S3 + 2);
        c.V1 = q.ReadU32(c.SP + 88);
        c.A0 = c.V0 + c.A3;
        c.V0 = c.S4 & 255;
        c.S7 = c.A2;
        // The count is a masked byte, so only zero skips the loop.
        if ((int)c.V0 > 0)
        {
            c.S5 = 2148007936;
            c.S5 = c.S5 - 22184;
            c.V0 = c.V1 << 16;
            c.S6 = (uint)((int)c.V0 >> 16);
            c.S1 = c.A0;
            while (true) {
            Interrupts.Poll(c, m);
              c.A0 = c.S5;
              c.A1 = c.S5 + 6016;
              c.RA = 2149119648;
              AllocEntity_wrp(c, m);
              c.A0 = c.V0;
              c.V0 = 20;
              // A child that was allocated gets +38=20, a fixed +40 pointer and +48=A2&255; its
              // +148 is set to start+i.
              if (c.A0 != 0)
              {
                  q.WriteU16(c.A0 + 38, (ushort)(c.V0 & 0xFFFF));
                  c.V0 = 2149122048;
                  c.V0 = c.V0 - 1992;
                  q.WriteU32(c.A0 + 40, c.V0);
                  c.V0 = c.S7 & 255;
                  q.WriteU16(c.A0 + 48, (ushort)(c.V0 & 0xFFFF));
                  c.V0 = c.S2 + c.S0;
                  q.WriteU8(c.A0 + 148, (byte)(c.V0 & 0xFF));
                  c.V0 = c.S2 + c.S0;
                  c.V0 = c.V0 << 1;
                  q.WriteU16(c.A0 + 2, (ushort)(c.S1 & 0xFFFF));
                  q.WriteU16(c.A0 + 6, (ushort)(c.FP & 0xFFFF));
                  // The halfword from the table at base+4072, indexed by (start+i)*2, is written
                  // to both +26 and +28. The child's +36 is the source's +36 plus 1.
                  c.At = 2149056512;
                  c.At = c.At + c.V0;
                  c.V1 = q.ReadU16(c.At + 4072);
                  c.V0 = 3;
                  q.WriteU8(c.A0 + 25, (byte)(c.V0 & 0xFF));
                  q.WriteU16(c.A0 + 26, (ushort)(c.V1 & 0xFFFF));
                  q.WriteU16(c.A0 + 28, (ushort)(c.V1 & 0xFFFF));
                  c.V0 = q.ReadU16(c.S3 + 36);
                  c.V0 = c.V0 + 1;
                  q.WriteU16(c.A0 + 36, (ushort)(c.V0 & 0xFFFF));
              }
              // A failed allocation still consumes an index and an x step. For example, count 3,
              // step 8, source x 100 and A3=0 give x 100, 108 and 116 even if the middle
              // allocation fails.
              c.S0 = c.S0 + 1;
              c.V0 = c.S4 & 255;
              c.V0 = (uint)(((int)c.S0 < (int)c.V0) ? 1 : 0);
              if (c.V0 == 0) break;
              c.S1 = c.S1 + c.S6;
            }
            c.S1 = c.S1 + c.S6;
        }
        c.RA = q.ReadU32(c.SP + 60);
        c.FP = q.ReadU32(c.SP + 56);
        c.S7 = q.ReadU32(c.SP + 52);
        c.S6 = q.ReadU32(c.SP + 48);
        c.S5 = q.ReadU32(c.SP + 44);
        c.S4 = q.ReadU32(c.SP + 40);
        c.S3 = q.ReadU32(c.SP + 36);
        c.S2 = q.ReadU32(c.SP + 32);
        c.S1 = q.ReadU32(c.SP + 28);
        c.S0 = q.ReadU32(c.SP + 24);
        c.SP = c.SP + 64;
        return;
    }
}
