/*
 * Four step routines and one helper run on a register-machine model. Each takes a CpuContext of
 * register values and an IMemory cast to PSMemory. It saves RA and any S registers it uses in a
 * frame cut from SP, and restores them before returning. Each step first calls the routine at
 * 2149343296 through Dispatcher.Call with a mask in A0, and does its own work only when V0 comes
 * back zero. The halfword at 2147942400 + 25350 is a sub-state that the jump, crouch and high-jump
 * steps branch on and rewrite. Arguments go in A0/A1, results come back in V0, and RA is loaded
 * with a fixed return-address constant before each call.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
  public static partial class SoTN_bo4
  {
    /// <summary>
    /// Runs one call of the jump step: it slows X, limits the signed word at 2147942400 + 25316,
    /// and then acts on sub-state 25350.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DopplegangerStepJump_bo4(CpuContext c, IMemory m)
    {
      PSMemory ram = (PSMemory)m;
      // A 32-byte frame holds RA at +28 and S0 at +24. S0 is saved because it keeps the
      // BO4_CheckMoveDirection result across later calls. Every path ends at L_80133FC8, which
      // reloads both.
      c.SP = (uint)(c.SP - 32u);
      c.A0 = 4096u;
      ram.WriteU32((uint)(c.SP + 28u), c.RA);
      ram.WriteU32((uint)(c.SP + 24u), c.S0);
      c.RA = 2149345508u;
      DecelerateX_bo4(c, m);
      // A0 keeps this word's address so that the clamp further down can store through it. V1 =
      // 4294901760 is -65536 as a signed int, so the branch runs only while the word is below
      // -65536.
      c.A0 = 2147942400u;
      c.A0 = (uint)(c.A0 + 25316u);
      c.V0 = ram.ReadU32((uint)(c.A0));
      c.V1 = 4294901760u;
      c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
      if (c.V0 != 0u)
      {
        // When bit 64 is clear in both the halfword at 2149384192 + 19892 and the word at +19768,
        // the value is raised to exactly -65536; for example, -98304 becomes -65536.
        c.V0 = 2149384192u;
        c.V0 = ram.ReadU16((uint)((c.V0 + 19892u)));
        c.V0 = c.V0 & 64u;
        if (c.V0 == 0u)
        {
          c.V0 = 2149384192u;
          c.V0 = ram.ReadU32((uint)(c.V0 + 19768u));
          c.V0 = c.V0 & 64u;
          if (c.V0 == 0u)
          {
            ram.WriteU32((uint)(c.A0), c.V1);
          }
        }
        // If bit 2 of the word at 2149384192 + 19824 is set, the word is overwritten with -16384
        // (V1 = 4294950912), and bit 32 is set in the halfword at +19892. This runs after the
        // clamp, so it wins over it. Both branches load V1 first, but only this branch uses it.
        c.V0 = 2149384192u;
        c.V0 = ram.ReadU32((uint)(c.V0 + 19824u));
        c.V0 = c.V0 & 2u;
        if (c.V0 == 0u)
        {
          c.V1 = 4294950912u;
        }
        else
        {
          c.V1 = 4294950912u;
          c.V0 = 2149384192u;
          c.V0 = ram.ReadU16((uint)((c.V0 + 19892u)));
          c.At = 2147942400u;
          ram.WriteU32((uint)((c.At + 25316u)), c.V1);
          c.V0 = c.V0 | 32u;
          c.At = 2149384192u;
          ram.WriteU16((uint)((c.At + 19892u)), (ushort)c.V0);
        }
      }
      // The mask is 65536 | 4137 = 69673. A nonzero V0 from the dispatched routine skips all
      // remaining work and goes straight to the epilogue.
      c.A0 = 65536u;
      c.A0 = c.A0 | 4137u;
      c.RA = 2149345652u;
      Dispatcher.Call(c, m, 2149343296u);
      if (c.V0 == 0u)
      {
        // The sub-state is read unsigned (0..65535). Value 0 goes to L_80133C68 and 1 goes to
        // L_80133D84. Values 2..63 exit. Values 64..66 go to L_80133D10. Value 81 goes to
        // L_80133D34 with A0 = 1, and every other value from 67 up exits.
        c.V1 = 2147942400u;
        c.V1 = ram.ReadU16((uint)(c.V1 + 25350u));
        c.V0 = (uint)((int)c.V1 < 67 ? 1 : 0);
        if (c.V0 == 0u)
        {
          c.V0 = (uint)((int)c.V1 < 64 ? 1 : 0);
        }
        else
        {
          c.V0 = (uint)((int)c.V1 < 64 ? 1 : 0);
          if (c.V0 == 0u)
          {
            goto L_80133D10;
          }
          if (c.V1 == 0u)
          {
            c.V0 = 1u;
            goto L_80133C68;
          }
          c.V0 = 1u;
          if (c.V1 != c.V0)
          {
            goto L_80133FC8;
          }
          goto L_80133D84;
        }
        c.V0 = 81u;
        if (c.V1 == c.V0)
        {
          c.A0 = 1u;
          goto L_80133D34;
        }
        c.A0 = 1u;
        goto L_80133FC8;
        // Sub-state 0. The direction result is kept in S0, so that it can be tested as signed
        // after the animation and speed calls.
        L_80133C68:
        c.RA = 2149345744u;
        BO4_CheckMoveDirection(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0u)
        {
          c.V0 = 22u;
        }
        else
        {
          // With a nonzero direction, animation 24 is set only when the byte at 2147942400 + 25476
          // is 22 or 25. Speed 65536 | 32768 = 98304 is set in either case.
          c.V0 = 22u;
          c.V1 = 2147942400u;
          c.V1 = ram.ReadU8((uint)(c.V1 + 25476u));
          if (c.V1 == c.V0)
          {
            c.V0 = 25u;
          }
          else
          {
            c.V0 = 25u;
            if (c.V1 != c.V0)
            {
              goto L_80133D3C;
            }
          }
          c.A0 = 24u;
          c.RA = 2149345792u;
          SetDopplegangerAnim_bo4(c, m);
          L_80133D3C:
          c.A0 = 65536u;
          c.A0 = c.A0 | 32768u;
          c.RA = 2149345804u;
          SetSpeedX_bo4(c, m);
          goto L_80133D98;
        }
        // With zero direction, animation 25 is set only when the byte at 25476 is 26 or 24; the
        // speed is left as it is.
        c.V1 = 2147942400u;
        c.V1 = ram.ReadU8((uint)(c.V1 + 25476u));
        c.V0 = 26u;
        if (c.V1 == c.V0)
        {
          c.V0 = 24u;
        }
        else
        {
          c.V0 = 24u;
          if (c.V1 != c.V0)
          {
            goto L_80133D98;
          }
        }
        c.A0 = 25u;
        c.RA = 2149345848u;
        SetDopplegangerAnim_bo4(c, m);
        // A zero or negative direction clears bit 16 of the halfword at 2149384192 + 19892,
        // because 65519 is the mask with only that bit off.
        L_80133D98:
        if ((int)c.S0 <= 0)
        {
          c.V1 = 2149384192u;
          c.V1 = (uint)((c.V1 + 19892u));
          c.V0 = ram.ReadU16((uint)(c.V1));
          c.V0 = c.V0 & 65519u;
          ram.WriteU16((uint)(c.V1), (ushort)c.V0);
        }
        // Once the word at 25316 is positive, the sub-state moves to 1. Animation 27 is requested
        // unless the byte at 25476 already equals 27; otherwise the step just exits.
        c.V0 = 2147942400u;
        c.V0 = ram.ReadU32((uint)(c.V0 + 25316u));
        if ((int)c.V0 <= 0)
        {
          c.V0 = 27u;
          goto L_80133FC8;
        }
        c.V0 = 27u;
        c.V1 = 2147942400u;
        c.V1 = ram.ReadU8((uint)(c.V1 + 25476u));
        if (c.V1 == c.V0)
        {
          c.V0 = 1u;
        }
        else
        {
          c.V0 = 1u;
          c.A0 = 27u;
          c.RA = 2149345928u;
          SetDopplegangerAnim_bo4(c, m);
          c.V0 = 1u;
        }
        c.At = 2147942400u;
        ram.WriteU16((uint)((c.At + 25350u)), (ushort)c.V0);
        goto L_80133FC8;
        // Sub-state 1. A nonzero direction sets speed 98304, and a positive direction returns at
        // once. A zero or negative direction falls through and clears bit 16 of the halfword at
        // 19892.
        L_80133D84:
        c.RA = 2149345956u;
        BO4_CheckMoveDirection(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0u)
        {
          c.A0 = 65536u;
        }
        else
        {
          c.A0 = 65536u;
          c.A0 = c.A0 | 32768u;
          c.RA = 2149345976u;
          SetSpeedX_bo4(c, m);
          if ((int)c.S0 > 0)
          {
            goto L_80133FC8;
          }
        }
        c.V1 = 2149384192u;
        c.V1 = (uint)((c.V1 + 19892u));
        c.V0 = ram.ReadU16((uint)(c.V1));
        c.V0 = c.V0 & 65519u;
        ram.WriteU16((uint)(c.V1), (ushort)c.V0);
        goto L_80133FC8;
        // Sub-states 64..66 enter here with A0 = 1. State 81 enters at L_80133D34 with A0 already
        // 1, so both call func_us_801C5354 with A0 = A1 = 1.
        L_80133D10:
        c.A0 = 1u;
        L_80133D34:
        c.A1 = 1u;
        c.RA = 2149346024u;
        func_us_801C5354(c, m);
        // V1 keeps the address 2149384192 + 19768, so that the second bit test re-reads the same
        // word. Bit 32768 stores -98304 (4294836224 | 32768) in the word at 25312, and bit 8192
        // stores 98304. If both bits are set, the second store wins.
        c.V1 = 2149384192u;
        c.V1 = (uint)((c.V1 + 19768u));
        c.V0 = ram.ReadU32((uint)(c.V1));
        c.V0 = c.V0 & 32768u;
        if (c.V0 == 0u)
        {
          c.V0 = 4294836224u;
        }
        else
        {
          c.V0 = 4294836224u;
          c.V0 = c.V0 | 32768u;
          c.At = 2147942400u;
          ram.WriteU32((uint)((c.At + 25312u)), c.V0);
        }
        c.V0 = ram.ReadU32((uint)(c.V1));
        c.V0 = c.V0 & 8192u;
        if (c.V0 == 0u)
        {
          c.V0 = 65536u;
        }
        else
        {
          c.V0 = 65536u;
          c.V0 = c.V0 | 32768u;
          c.At = 2147942400u;
          ram.WriteU32((uint)((c.At + 25312u)), c.V0);
        }
        // Only a negative signed halfword at 25386 leads to the table lookup below. Otherwise the
        // step ends.
        c.V0 = 2147942400u;
        c.V0 = (uint)(short)ram.ReadU16((uint)(c.V0 + 25386u));
        if ((int)c.V0 >= 0)
        {
          c.V1 = 65536u;
        }
        else
        {
          c.V1 = 65536u;
          c.V0 = 2147942400u;
          c.V0 = ram.ReadU32((uint)(c.V0 + 25316u));
          // This picks a 4-byte table entry at 2149056512. The byte offset is 0 when 65536 < the
          // signed word at 25316, and 4 otherwise; for example, 98304 gives entry +4916, and 0
          // gives +4920. The entry's halfword becomes the new sub-state, and the byte two bytes
          // later is the animation, before BO4_func_8010FAF4 runs.
          c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
          c.V1 = c.V1 ^ 1u;
          c.V1 = (uint)(c.V1 << 2);
          c.At = 2149056512u;
          c.At = (uint)((c.At + c.V1));
          c.V0 = ram.ReadU16((uint)((c.At + 4916u)));
          c.At = 2147942400u;
          ram.WriteU16((uint)((c.At + 25350u)), (ushort)c.V0);
          c.At = 2149056512u;
          c.At = (uint)((c.At + c.V1));
          c.A0 = ram.ReadU8((uint)((c.At + 4918u)));
          c.RA = 2149346180u;
          SetDopplegangerAnim_bo4(c, m);
          c.RA = 2149346188u;
          BO4_func_8010FAF4(c, m);
        }
      }
      L_80133FC8:
      c.RA = ram.ReadU32((uint)(c.SP + 28u));
      c.S0 = ram.ReadU32((uint)(c.SP + 24u));
      c.SP = (uint)(c.SP + 32u);
      return;
    }

    /// <summary>
    /// Runs one call of the fall step with dispatch mask 36905. It uses a 24-byte frame that saves
    /// only RA, at +16.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DopplegangerStepFall_bo4(CpuContext c, IMemory m)
    {
      PSMemory ram = (PSMemory)m;
      c.SP = (uint)(c.SP - 24u);
      ram.WriteU32((uint)(c.SP + 16u), c.RA);
      c.A0 = 36905u;
      c.RA = 2149346224u;
      Dispatcher.Call(c, m, 2149343296u);
      if (c.V0 == 0u)
      {
        // X is slowed with 4096. Speed 49152 is set only when BO4_CheckMoveDirection returns
        // nonzero, of either sign.
        c.A0 = 4096u;
        c.RA = 2149346240u;
        DecelerateX_bo4(c, m);
        c.RA = 2149346248u;
        BO4_CheckMoveDirection(c, m);
        if (c.V0 != 0u)
        {
          c.A0 = 49152u;
          c.RA = 2149346264u;
          SetSpeedX_bo4(c, m);
        }
      }
      c.RA = ram.ReadU32((uint)(c.SP + 16u));
      c.SP = (uint)(c.SP + 24u);
      return;
    }

    /// <summary>
    /// Runs one call of the crouch step. The first part turns sub-state 25350 into a set of bits in
    /// S0, and the second part acts on those bits in a fixed order.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DopplegangerStepCrouch_bo4(CpuContext c, IMemory m)
    {
      PSMemory ram = (PSMemory)m;
      // A 72-byte frame saves S0 at +56, S1 at +60 and RA at +64. S0 starts at 0, so any path that
      // sets no bits does nothing after the slowdown.
      c.SP = (uint)(c.SP - 72u);
      ram.WriteU32((uint)(c.SP + 56u), c.S0);
      c.S0 = 0u;
      c.A0 = 4108u;
      ram.WriteU32((uint)(c.SP + 64u), c.RA);
      ram.WriteU32((uint)(c.SP + 60u), c.S1);
      c.RA = 2149346308u;
      Dispatcher.Call(c, m, 2149343296u);
      if (c.V0 == 0u)
      {
        c.A0 = 8192u;
        c.RA = 2149346324u;
        DecelerateX_bo4(c, m);
        // S1 holds the address of the sub-state halfword, so that later stores can write it
        // directly.
        c.S1 = 2147942400u;
        c.S1 = (uint)((c.S1 + 25350u));
        c.V1 = ram.ReadU16((uint)(c.S1));
        // For values below 5: state 0 goes to L_80134AB8, 1 goes to L_80134944, 2 goes to
        // L_80134C98, and 3 or 4 go to L_8013499C.
        c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
        if (c.V0 == 0u)
        {
          c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
        }
        else
        {
          c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
          if (c.V0 == 0u)
          {
            c.V0 = 1u;
            goto L_8013499C;
          }
          c.V0 = 1u;
          if (c.V1 == c.V0)
          {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            goto L_80134944;
          }
          c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
          if (c.V0 == 0u)
          {
            goto L_80134C98;
          }
          if (c.V1 == 0u)
          {
            c.V0 = c.S0 & 32u;
            goto L_80134AB8;
          }
          c.V0 = c.S0 & 32u;
          goto L_80135210;
        }
        // Values 5..63 and all values from 67 up except 81 reach L_80135210 with V0 = 0, so
        // nothing more happens. Values 64..66 go to L_80135134, and 81 goes to L_80135160, both
        // with A0 = 1.
        c.V0 = (uint)((int)c.V1 < 64 ? 1 : 0);
        if (c.V0 != 0u)
        {
          c.V0 = c.S0 & 32u;
          goto L_80135210;
        }
        c.V0 = c.S0 & 32u;
        c.V0 = (uint)((int)c.V1 < 67 ? 1 : 0);
        if (c.V0 != 0u)
        {
          c.A0 = 1u;
          goto L_80135134;
        }
        c.A0 = 1u;
        c.V0 = 81u;
        if (c.V1 == c.V0)
        {
          c.V0 = c.S0 & 32u;
          goto L_80135160;
        }
        c.V0 = c.S0 & 32u;
        goto L_80135210;
        // State 0 sets bits 2 and 4 (6), so both the idle-animation check and the stand-up check
        // below run.
        L_80134AB8:
        c.S0 = 6u;
        goto L_80135204;
        // State 1. If bit 16384 of the word at 2149384192 + 19768 is clear, it sets animation 19,
        // moves to sub-state 2 and writes 1 to the halfword at 25384. It then returns directly,
        // skipping the bit handlers.
        L_80134944:
        c.V0 = 2149384192u;
        c.V0 = ram.ReadU32((uint)(c.V0 + 19768u));
        c.V0 = c.V0 & 16384u;
        if (c.V0 != 0u)
        {
          c.V0 = 101u;
        }
        else
        {
          c.V0 = 101u;
          c.S0 = 1u;
          c.A0 = 19u;
          c.RA = 2149346480u;
          SetDopplegangerAnim_bo4(c, m);
          c.V0 = 2u;
          ram.WriteU16((uint)(c.S1), (ushort)c.V0);
          c.At = 2147942400u;
          ram.WriteU16((uint)((c.At + 25384u)), (ushort)c.S0);
          goto L_80135240;
        }
        // If that bit is set and the byte at 25476 is 101, the sub-state goes back to 0 with no
        // bits set. Any other byte value falls into the shared test below.
        c.V1 = 2147942400u;
        c.V1 = ram.ReadU8((uint)(c.V1 + 25476u));
        if (c.V1 == c.V0)
        {
          ram.WriteU16((uint)(c.S1), (ushort)0);
          goto L_80135204;
        }
        // States 3 and 4 (and state 1 falling through) set bit 32 only when the signed halfword at
        // 25386 is negative.
        L_8013499C:
        c.V0 = 2147942400u;
        c.V0 = (uint)(short)ram.ReadU16((uint)(c.V0 + 25386u));
        if ((int)c.V0 >= 0)
        {
          c.V0 = c.S0 & 32u;
          goto L_80135210;
        }
        c.V0 = c.S0 & 32u;
        c.S0 = 32u;
        goto L_80135204;
        // State 2 always sets bit 1. A negative halfword at 25386 also calls BO4_func_8010E570
        // with A0 = 0 before the handlers run.
        L_80134C98:
        c.V0 = 2147942400u;
        c.V0 = (uint)(short)ram.ReadU16((uint)(c.V0 + 25386u));
        if ((int)c.V0 >= 0)
        {
          c.S0 = 1u;
          goto L_80135204;
        }
        c.S0 = 1u;
        c.A0 = 0u;
        c.RA = 2149346588u;
        BO4_func_8010E570(c, m);
        c.V0 = c.S0 & 32u;
        goto L_80135210;
        // States 64..66. Nothing more happens while the halfword at 25384 is below the halfword at
        // 2149384192 + 19908 (unsigned compare).
        L_80135134:
        c.A1 = 1u;
        c.RA = 2149346604u;
        func_us_801C5354(c, m);
        c.V0 = 2147942400u;
        c.V0 = ram.ReadU16((uint)(c.V0 + 25384u));
        c.V1 = 2149384192u;
        c.V1 = ram.ReadU16((uint)((c.V1 + 19908u)));
        c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
        if (c.V0 != 0u)
        {
          c.V0 = c.S0 & 32u;
          goto L_80135210;
        }
        c.V0 = c.S0 & 32u;
        // Once the limit is reached, bit 15 of the halfword at 19894 is cleared. S0 becomes 14
        // (bits 2, 4, 8), or 46 (bits 2, 4, 8, 32) when the halfword at 25386 is negative.
        c.V0 = 2149384192u;
        c.V0 = ram.ReadU16((uint)(c.V0 + 19894u));
        c.V1 = 2147942400u;
        c.V1 = (uint)(short)ram.ReadU16((uint)(c.V1 + 25386u));
        c.V0 = c.V0 & 32767u;
        c.At = 2149384192u;
        ram.WriteU16((uint)((c.At + 19894u)), (ushort)c.V0);
        if ((int)c.V1 >= 0)
        {
          c.S0 = 14u;
          goto L_80135204;
        }
        c.S0 = 14u;
        c.S0 = 46u;
        goto L_80135204;
        // State 81 sets bits 46 only when the halfword at 25386 is negative. Otherwise it does
        // nothing after calling func_us_801C5354.
        L_80135160:
        c.A1 = 1u;
        c.RA = 2149346688u;
        func_us_801C5354(c, m);
        c.V0 = 2147942400u;
        c.V0 = (uint)(short)ram.ReadU16((uint)(c.V0 + 25386u));
        if ((int)c.V0 >= 0)
        {
          c.V0 = c.S0 & 32u;
          goto L_80135210;
        }
        c.V0 = c.S0 & 32u;
        c.S0 = 46u;
        L_80135204:
        c.V0 = c.S0 & 32u;
        // The handlers below test the bits in the order 32, 2, 4, 1, 8. Each one that acts ORs
        // 32768 into S0 as a done marker, and later handlers still run, so a later store to 25350
        // overrides an earlier one. For example, 14 can run bit 2 (state 0) and then bit 4 (state
        // 2), leaving 2.
        L_80135210:
        if (c.V0 == 0u)
        {
          c.A0 = 0u;
        }
        else
        {
          c.A0 = 0u;
          c.A1 = 0u;
          c.RA = 2149346732u;
          BO4_func_8010E470(c, m);
          c.S0 = c.S0 | 32768u;
        }
        // Bit 2 sets animation 20 and sub-state 0, but only when the halfword at 2149384192 +
        // 19900 is nonzero.
        c.V0 = c.S0 & 2u;
        if (c.V0 == 0u)
        {
          c.V0 = c.S0 & 4u;
        }
        else
        {
          c.V0 = c.S0 & 4u;
          c.V0 = 2149384192u;
          c.V0 = ram.ReadU16((uint)(c.V0 + 19900u));
          if (c.V0 == 0u)
          {
            c.V0 = c.S0 & 4u;
          }
          else
          {
            c.V0 = c.S0 & 4u;
            c.A0 = 20u;
            c.RA = 2149346776u;
            SetDopplegangerAnim_bo4(c, m);
            c.At = 2147942400u;
            ram.WriteU16((uint)((c.At + 25350u)), (ushort)0);
            c.S0 = c.S0 | 32768u;
            c.V0 = c.S0 & 4u;
          }
        }
        // Bit 4 sets animation 19 and sub-state 2, but only when bit 16384 of the word at 19768 is
        // clear.
        if (c.V0 == 0u)
        {
          c.V0 = c.S0 & 1u;
        }
        else
        {
          c.V0 = c.S0 & 1u;
          c.V0 = 2149384192u;
          c.V0 = ram.ReadU32((uint)(c.V0 + 19768u));
          c.V0 = c.V0 & 16384u;
          if (c.V0 != 0u)
          {
            c.V0 = c.S0 & 1u;
          }
          else
          {
            c.V0 = c.S0 & 1u;
            c.A0 = 19u;
            c.RA = 2149346832u;
            SetDopplegangerAnim_bo4(c, m);
            c.V0 = 2u;
            c.At = 2147942400u;
            ram.WriteU16((uint)((c.At + 25350u)), (ushort)c.V0);
            c.S0 = c.S0 | 32768u;
            c.V0 = c.S0 & 1u;
          }
        }
        // Bit 1 calls BO4_func_8010E6AC with A0 = 0 only when BO4_CheckMoveDirection returns
        // nonzero.
        if (c.V0 == 0u)
        {
          c.V0 = c.S0 & 32768u;
        }
        else
        {
          c.V0 = c.S0 & 32768u;
          c.RA = 2149346868u;
          BO4_CheckMoveDirection(c, m);
          if (c.V0 == 0u)
          {
            c.V0 = c.S0 & 32768u;
          }
          else
          {
            c.V0 = c.S0 & 32768u;
            c.A0 = 0u;
            c.RA = 2149346884u;
            BO4_func_8010E6AC(c, m);
            c.S0 = c.S0 | 32768u;
            c.V0 = c.S0 & 32768u;
          }
        }
        // BO4_func_8010FAF4 runs only when bit 8 was requested and an earlier handler set the
        // 32768 marker.
        if (c.V0 == 0u)
        {
          c.V0 = c.S0 & 8u;
        }
        else
        {
          c.V0 = c.S0 & 8u;
          if (c.V0 != 0u)
          {
            c.RA = 2149346916u;
            BO4_func_8010FAF4(c, m);
          }
        }
      }
      L_80135240:
      c.RA = ram.ReadU32((uint)(c.SP + 64u));
      c.S1 = ram.ReadU32((uint)(c.SP + 60u));
      c.S0 = ram.ReadU32((uint)(c.SP + 56u));
      c.SP = (uint)(c.SP + 72u);
      return;
    }


    /// <summary>
    /// Adjusts two halfwords, calls BO4_CreateEntFactoryFromEntity, and then undoes the adjustment.
    /// The A0 flags select extra work: bit 1 makes two indirect calls, and bit 2 zeroes two words.
    /// The high-jump step calls it with 3.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801C6E7C(CpuContext c, IMemory m)
    {
      PSMemory ram = (PSMemory)m;
      c.V0 = 2147942400u;
      c.V0 = ram.ReadU16((uint)(c.V0 + 25324u));
      c.SP = (uint)(c.SP - 32u);
      ram.WriteU32((uint)(c.SP + 20u), c.S1);
      // S1 keeps the flags across the calls. S0 is the horizontal shift: 3 when the halfword at
      // 25324 is 0, and otherwise -3 (4294967293).
      c.S1 = c.A0;
      ram.WriteU32((uint)(c.SP + 16u), c.S0);
      c.S0 = 3u;
      if (c.V0 == 0u)
      {
        ram.WriteU32((uint)(c.SP + 24u), c.RA);
      }
      else
      {
        ram.WriteU32((uint)(c.SP + 24u), c.RA);
        c.S0 = 4294967293u;
      }
      // The halfword at 25310 is lowered by 22 and the one at 25306 moved by S0 before the call,
      // with A0 = the word at 2147942400 - 15432, A1 = 65540 and A2 = 0.
      c.A1 = 65536u;
      c.A1 = c.A1 | 4u;
      c.A0 = 2147942400u;
      c.A0 = ram.ReadU32((uint)(c.A0 - 15432u));
      c.V0 = 2147942400u;
      c.V0 = ram.ReadU16((uint)(c.V0 + 25310u));
      c.V1 = 2147942400u;
      c.V1 = ram.ReadU16((uint)(c.V1 + 25306u));
      c.V0 = (uint)(c.V0 - 22u);
      c.V1 = (uint)(c.S0 + c.V1);
      c.At = 2147942400u;
      ram.WriteU16((uint)((c.At + 25310u)), (ushort)c.V0);
      c.At = 2147942400u;
      ram.WriteU16((uint)((c.At + 25306u)), (ushort)c.V1);
      c.A2 = 0u;
      c.RA = 2149347044u;
      BO4_CreateEntFactoryFromEntity(c, m);
      // The restore adds 22 and subtracts S0 from whatever values are there after the call, not
      // from saved copies. Because stores truncate to 16 bits, a wrap on the way down is undone
      // exactly.
      c.V0 = 2147942400u;
      c.V0 = ram.ReadU16((uint)(c.V0 + 25310u));
      c.V1 = 2147942400u;
      c.V1 = ram.ReadU16((uint)(c.V1 + 25306u));
      c.V0 = (uint)(c.V0 + 22u);
      c.V1 = (uint)(c.V1 - c.S0);
      c.At = 2147942400u;
      ram.WriteU16((uint)((c.At + 25310u)), (ushort)c.V0);
      c.V0 = c.S1 & 1u;
      c.At = 2147942400u;
      ram.WriteU16((uint)((c.At + 25306u)), (ushort)c.V1);
      // Flag bit 1 calls the function pointer stored at 2147745792 - 14400 with A0 = 3, then the
      // one at 2147745792 - 14372 with A0 = 1604.
      if (c.V0 == 0u)
      {
        c.V0 = c.S1 & 2u;
      }
      else
      {
        c.V0 = c.S1 & 2u;
        c.V0 = 2147745792u;
        c.V0 = ram.ReadU32((uint)(c.V0 - 14400u));
        c.A0 = 3u;
        c.RA = 2149347116u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = 2147745792u;
        c.V0 = ram.ReadU32((uint)(c.V0 - 14372u));
        c.A0 = 1604u;
        c.RA = 2149347136u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.S1 & 2u;
      }
      // Flag bit 2 zeroes the words at 25312 and 25316.
      if (c.V0 != 0u)
      {
        c.At = 2147942400u;
        ram.WriteU32((uint)(c.At + 25312u), 0u);
        c.At = 2147942400u;
        ram.WriteU32((uint)(c.At + 25316u), 0u);
      }
      c.RA = ram.ReadU32((uint)(c.SP + 24u));
      c.S1 = ram.ReadU32((uint)(c.SP + 20u));
      c.S0 = ram.ReadU32((uint)(c.SP + 16u));
      c.SP = (uint)(c.SP + 32u);
      return;
    }

    /// <summary>
    /// Runs one call of the high-jump step. It counts calls in a halfword, runs one block chosen by
    /// sub-state, and then applies a shared ending chosen by the result code in S1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DopplegangerStepHighJump_bo4(CpuContext c, IMemory m)
    {
      PSMemory ram = (PSMemory)m;
      c.SP = (uint)(c.SP - 32u);
      ram.WriteU32((uint)(c.SP + 20u), c.S1);
      // S1 is the result code: 0 keeps going, and 1 or 2 end the jump at L_80135AE0. The halfword
      // at 2149384192 + 19898 is incremented before the dispatch check, so it counts every call,
      // even ones that stop early.
      c.S1 = 0u;
      c.V1 = 2149384192u;
      c.V1 = (uint)((c.V1 + 19898u));
      ram.WriteU32((uint)(c.SP + 24u), c.RA);
      ram.WriteU32((uint)(c.SP + 16u), c.S0);
      c.V0 = ram.ReadU16((uint)(c.V1));
      c.A0 = 2u;
      c.V0 = (uint)((c.V0 + 1u));
      ram.WriteU16((uint)(c.V1), (ushort)c.V0);
      c.RA = 2149347236u;
      Dispatcher.Call(c, m, 2149343296u);
      if (c.V0 == 0u)
      {
        c.V1 = 2147942400u;
        c.V1 = ram.ReadU16((uint)((c.V1 + 25350u)));
        c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
        // Sub-states 0..4 index a 4-byte table at 2149253120 + 17624. The fetched word is matched
        // against five known values, each naming one block below. States 5 and above skip straight
        // to the S1 check with S1 = 0.
        if (c.V0 != 0u)
        {
          c.V0 = (uint)((c.V1 << 2));
          c.At = 2149253120u;
          c.At = (uint)((c.At + c.V0));
          c.V0 = ram.ReadU32((uint)((c.At + 17624u)));
          uint switchVar1 = c.V0;
          if (switchVar1 <= 2149347532u)
          {
            if (switchVar1 == 2149347296u)
            {
              goto L_80135930;
            }
            if (switchVar1 == 2149347532u)
            {
              goto L_801359E4;
            }
          }
          else
          {
            if (switchVar1 == 2149347628u)
            {
              goto L_80135A24;
            }
            if (switchVar1 == 2149347756u)
            {
              goto L_80135ABC;
            }
            if (switchVar1 == 2149347788u)
            {
              goto L_80135ACC;
            }
          }
          {
            // A table value outside the five known ones is passed to Dispatcher.Call, and the
            // method returns immediately after it.
            Dispatcher.Call(c, m, c.V0);
            return;
          }
          // If bit 2 of the word at 2149384192 + 19824 is set, func_us_801C6E7C(3) runs. The
          // counter, read as a signed 16-bit value, then picks the next state: below 5 it gives 3,
          // otherwise the block below runs.
          L_80135930:
          c.V0 = 2149384192u;
          c.V0 = ram.ReadU32((uint)(c.V0 + 19824u));
          c.V0 = c.V0 & 2u;
          if (c.V0 != 0u)
          {
            c.A0 = 3u;
            c.RA = 2149347328u;
            func_us_801C6E7C(c, m);
            c.V0 = 2149384192u;
            c.V0 = (uint)(short)ram.ReadU16((uint)(c.V0 + 19898u));
            c.V0 = (uint)((int)c.V0 < 5 ? 1 : 0);
            if (c.V0 != 0u)
            {
              c.V0 = 3u;
            }
            else
            {
              c.V0 = 3u;
              // It sets 25334 to 2048, sets 25350 and 25338 to 2, clears 25336, and ORs bit 4 into
              // the byte at 25329. It then flips the parity of 25324 with (v + 1) & 1 (0→1, 1→0)
              // and sets animation 43.
              c.V0 = 2048u;
              c.At = 2147942400u;
              ram.WriteU16((uint)((c.At + 25334u)), (ushort)c.V0);
              c.V0 = 2147942400u;
              c.V0 = ram.ReadU8((uint)((c.V0 + 25329u)));
              c.V1 = 2u;
              c.At = 2147942400u;
              ram.WriteU16((uint)((c.At + 25350u)), (ushort)c.V1);
              c.At = 2147942400u;
              ram.WriteU16((uint)((c.At + 25338u)), (ushort)c.V1);
              c.V1 = 2147942400u;
              c.V1 = ram.ReadU16((uint)((c.V1 + 25324u)));
              c.At = 2147942400u;
              ram.WriteU16((uint)((c.At + 25336u)), (ushort)0);
              c.V0 = c.V0 | 4u;
              c.V1 = (uint)((c.V1 + 1u));
              c.V1 = (uint)((c.V1 & 1u));
              c.At = 2147942400u;
              ram.WriteU8((uint)((c.At + 25329u)), (byte)c.V0);
              c.At = 2147942400u;
              ram.WriteU16((uint)((c.At + 25324u)), (ushort)c.V1);
              c.A0 = 43u;
              c.RA = 2149347444u;
              SetDopplegangerAnim_bo4(c, m);
              goto L_80135AE0;
            }
            c.At = 2147942400u;
            ram.WriteU16((uint)((c.At + 25350u)), (ushort)c.V0);
          }
          else
          {
            // Without bit 2, nothing happens until the counter reaches 29. Then the sub-state
            // becomes 1, the word at 25316 becomes -393216 (4294574080), and animation 27 is set.
            c.V0 = 2149384192u;
            c.V0 = (uint)(short)ram.ReadU16((uint)(c.V0 + 19898u));
            c.V0 = (uint)((int)c.V0 < 29 ? 1 : 0);
            if (c.V0 != 0u)
            {
              goto L_80135AE0;
            }
            c.V0 = 1u;
            c.At = 2147942400u;
            ram.WriteU16((uint)((c.At + 25350u)), (ushort)c.V0);
            c.V0 = 4294574080u;
            c.At = 2147942400u;
            ram.WriteU32((uint)((c.At + 25316u)), c.V0);
            c.A0 = 27u;
            c.RA = 2149347524u;
            SetDopplegangerAnim_bo4(c, m);
            goto L_80135AE0;
          }
          goto L_80135AE0;
          // With bit 2 set, this block moves to sub-state 2 and calls func_us_801C6E7C(3).
          // Otherwise it adds 24576 to the word at 25316.
          L_801359E4:
          c.V0 = 2149384192u;
          c.V0 = ram.ReadU32((uint)(c.V0 + 19824u));
          c.V0 = c.V0 & 2u;
          if (c.V0 == 0u)
          {
            c.V0 = 2u;
          }
          else
          {
            c.V0 = 2u;
            c.At = 2147942400u;
            ram.WriteU16((uint)((c.At + 25350u)), (ushort)c.V0);
            c.A0 = 3u;
            c.RA = 2149347572u;
            func_us_801C6E7C(c, m);
            goto L_80135AE0;
          }
          // S1 becomes 1 once the sum exceeds 32768 as a signed value. For example, 16384 + 24576
          // = 40960 ends the jump, while 8192 + 24576 = 32768 does not.
          c.V0 = 2147942400u;
          c.V0 = (uint)((c.V0 + 25316u));
          c.V1 = ram.ReadU32((uint)(c.V0));
          c.V1 = (uint)((c.V1 + 24576u));
          ram.WriteU32((uint)(c.V0), c.V1);
          c.V0 = 32768u;
          c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
          if (c.V0 == 0u)
          {
            goto L_80135AE0;
          }
          c.S1 = 1u;
          goto L_80135AE0;
          // S0 holds the address of the byte at 25329. Bit 4 is set in it on every call through
          // this block, and 25336 and 25338 are reset.
          L_80135A24:
          c.V0 = 2u;
          c.S0 = 2147942400u;
          c.S0 = (uint)((c.S0 + 25329u));
          c.At = 2147942400u;
          ram.WriteU16((uint)((c.At + 25336u)), (ushort)0);
          c.At = 2147942400u;
          ram.WriteU16((uint)((c.At + 25338u)), (ushort)c.V0);
          c.V0 = ram.ReadU8((uint)(c.S0));
          c.V1 = 2149384192u;
          c.V1 = (uint)(short)ram.ReadU16((uint)((c.V1 + 19898u)));
          c.V0 = c.V0 | 4u;
          c.V1 = (uint)((int)c.V1 < 57 ? 1 : 0);
          if (c.V1 != 0u)
          {
            ram.WriteU8((uint)(c.S0), (byte)c.V0);
            goto L_80135AE0;
          }
          ram.WriteU8((uint)(c.S0), (byte)c.V0);
          // Once the counter reaches 57, the block sets animation 45, clears 25334 and moves to
          // sub-state 4. It then clears the bit 4 it just set (mask 251) and flips the parity of
          // 25324.
          c.A0 = 45u;
          c.RA = 2149347692u;
          SetDopplegangerAnim_bo4(c, m);
          c.V0 = 4u;
          c.At = 2147942400u;
          ram.WriteU16((uint)((c.At + 25334u)), (ushort)0);
          c.At = 2147942400u;
          ram.WriteU16((uint)((c.At + 25350u)), (ushort)c.V0);
          c.V0 = ram.ReadU8((uint)(c.S0));
          c.V1 = 2147942400u;
          c.V1 = ram.ReadU16((uint)((c.V1 + 25324u)));
          c.V0 = (uint)((c.V0 & 251u));
          c.V1 = (uint)((c.V1 + 1u));
          c.V1 = (uint)((c.V1 & 1u));
          ram.WriteU8((uint)(c.S0), (byte)c.V0);
          c.At = 2147942400u;
          ram.WriteU16((uint)((c.At + 25324u)), (ushort)c.V1);
          goto L_80135AE0;
          // S1 becomes 1 once the signed counter is 21 or more.
          L_80135ABC:
          c.V0 = 2149384192u;
          c.V0 = (uint)(short)ram.ReadU16((uint)(c.V0 + 19898u));
          c.V0 = (uint)((int)c.V0 < 21 ? 1 : 0);
          if (c.V0 != 0u)
          {
            goto L_80135AE0;
          }
          c.S1 = 1u;
          goto L_80135AE0;
          // The word at 25316 always grows by 4096. S1 becomes 2 when the signed halfword at 25386
          // is negative.
          L_80135ACC:
          c.V0 = 2147942400u;
          c.V0 = (uint)(c.V0 + 25316u);
          c.V1 = ram.ReadU32((uint)(c.V0));
          c.A0 = 2147942400u;
          c.A0 = (uint)(short)ram.ReadU16((uint)((c.A0 + 25386u)));
          c.V1 = (uint)((c.V1 + 4096u));
          if ((int)c.A0 >= 0)
          {
            ram.WriteU32((uint)(c.V0), c.V1);
          }
          else
          {
            ram.WriteU32((uint)(c.V0), c.V1);
            c.S1 = 2u;
          }
        }
        // For a nonzero S1, both codes write 33280 to 25326, sub-state 1 to 25350 and 5 to 25348.
        // Only code 2 also sets animation 28.
        L_80135AE0:
        if (c.S1 == 0u)
        {
          c.V0 = (uint)((c.S1 - 1u));
        }
        else
        {
          c.V0 = (uint)((c.S1 - 1u));
          if (c.V0 == 0u)
          {
            c.V0 = 33280u;
          }
          else
          {
            c.V0 = 33280u;
            c.A0 = 28u;
            c.RA = 2149347848u;
            SetDopplegangerAnim_bo4(c, m);
            c.V0 = 33280u;
          }
          c.At = 2147942400u;
          ram.WriteU16((uint)((c.At + 25326u)), (ushort)c.V0);
          c.V0 = 1u;
          c.At = 2147942400u;
          ram.WriteU16((uint)((c.At + 25350u)), (ushort)c.V0);
          c.V0 = 5u;
          c.At = 2147942400u;
          ram.WriteU16((uint)((c.At + 25348u)), (ushort)c.V0);
        }
      }
      c.RA = ram.ReadU32((uint)(c.SP + 24u));
      c.S1 = ram.ReadU32((uint)(c.SP + 20u));
      c.S0 = ram.ReadU32((uint)(c.SP + 16u));
      c.SP = (uint)(c.SP + 32u);
      return;
    }
  }
}
