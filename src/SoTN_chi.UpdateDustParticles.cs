/*
 * Runs a staged entity and the chain of nodes it seeds, working on raw memory through a shared
 * CpuContext whose registers carry arguments, results and saved values between calls.
 * EntityFallingStairs reads its step from halfword +44 of the entity at A0 and looks up a handler
 * address in a five-entry table. It either forwards to the dispatcher or runs one of five inline
 * handlers that patch a halfword array, spawn child entities and seed nodes. On the inline paths
 * that do not destroy the entity, when a block is linked at +124, each node in its chain whose
 * byte +43 is nonzero is advanced by UpdateDustParticles. UpdateDustParticles seeds a node on its
 * first call and then integrates it until it passes a limit.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
  public static partial class SoTN_chi {
    /// <summary>
    /// Advances the node whose address arrives in A0 and stays in S1 for the whole call. Fields +8
    /// and +10 move in 16.16 fixed point: the integer halfword shifted up 16, plus the signed
    /// halfword at +20 or +22, plus the word at +32 or +44, then shifted back down so only the
    /// integer part is stored. The word at +44 grows by 0x2800 per call, and once +10 reaches 0x141
    /// the node is switched off.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateDustParticles(CpuContext c, IMemory m) {
      PSMemory memory = (PSMemory)m;
      // Reserves 32 bytes of stack and saves S1, RA and S0 into slots that are read back at the
      // end; S1 must survive because it holds the node across the Random_chi call.
      c.SP = c.SP - 32u;
      memory.WriteU32(c.SP + 20u, c.S1);
      c.S1 = c.A0;
      memory.WriteU32(c.SP + 24u, c.RA);
      memory.WriteU32(c.SP + 16u, c.S0);
      // Byte +31 is a seeded flag: zero means first call, so the else branch initialises the node
      // and sets it to 1; EntityFallingStairs writes 0 here whenever it picks a node, so every
      // pick is reseeded.
      c.V0 = memory.ReadU8(c.S1 + 31u);
      if (c.V0 != 0u) {
        c.S0 = 1u;
      } else {
        c.S0 = 1u;
        c.V0 = 2u;
        memory.WriteU8(c.S1 + 13u, (byte)(c.S0));
        memory.WriteU8(c.S1 + 12u, (byte)(c.S0));
        memory.WriteU16(c.S1 + 50u, (ushort)(c.V0));
        c.RA = 0x8019D110u;
        Random_chi(c, m);
        // The random value is masked to 0..127, shifted to 0..0xFE00 and negated, giving a
        // non-positive word at +32 in steps of 0x200; e.g. 0x7F gives -0xFE00, just under -1.0 in
        // 16.16.
        c.V0 = c.V0 & 0x7Fu;
        c.V0 = c.V0 << 9;
        c.V0 = 0u - c.V0;
        memory.WriteU32(c.S1 + 32u, c.V0);
        // +44 starts at zero and only gains 0x2800 per call below, so movement along +10 starts at
        // rest and speeds up each call.
        memory.WriteU32(c.S1 + 44u, (uint)0u);
        memory.WriteU8(c.S1 + 31u, (byte)(c.S0));
      }
      // Builds the 16.16 value for +8 from its signed integer part and the signed halfword at +20;
      // because +20 is sign-extended, a negative value there lowers the result by one before the
      // +32 word is added, e.g. +8 = 5 and +20 = 0xFFFF give 0x4FFFF.
      c.V1 = unchecked((uint)((short)memory.ReadU16(c.S1 + 8u)));
      c.V0 = unchecked((uint)((short)memory.ReadU16(c.S1 + 20u)));
      c.A0 = unchecked((uint)((short)memory.ReadU16(c.S1 + 22u)));
      c.V1 = c.V1 << 16;
      c.V1 = c.V1 + c.V0;
      c.V0 = unchecked((uint)((short)memory.ReadU16(c.S1 + 10u)));
      c.A1 = memory.ReadU32(c.S1 + 44u);
      c.V0 = c.V0 << 16;
      c.V0 = c.V0 + c.A0;
      c.V0 = c.V0 + c.A1;
      c.A0 = memory.ReadU32(c.S1 + 32u);
      // The arithmetic shift keeps the sign, so a sum such as 0xFFFF8000 stores -1 (0xFFFF) as the
      // new +10.
      c.V0 = unchecked((uint)(((int)(c.V0)) >> 16));
      memory.WriteU16(c.S1 + 10u, (ushort)(c.V0));
      c.V0 = memory.ReadU32(c.S1 + 44u);
      c.V1 = c.V1 + c.A0;
      c.V1 = unchecked((uint)(((int)(c.V1)) >> 16));
      memory.WriteU16(c.S1 + 8u, (ushort)(c.V1));
      c.V1 = unchecked((uint)((short)memory.ReadU16(c.S1 + 10u)));
      c.V0 = c.V0 + 0x2800u;
      // Signed compare of the new +10 against 0x141. Both branches store the increased +44, but at
      // or beyond the limit the else branch also clears +43 and +31 and writes 8 to +50, so the
      // caller's walk skips the node and a later pick reseeds it.
      c.V1 = unchecked((uint)(((int)(c.V1)) < ((int)0x141u) ? 1 : 0));
      if (c.V1 != 0u) {
        memory.WriteU32(c.S1 + 44u, (uint)(c.V0));
      } else {
        memory.WriteU32(c.S1 + 44u, (uint)(c.V0));
        c.V0 = 8u;
        memory.WriteU8(c.S1 + 43u, (byte)(0u));
        memory.WriteU8(c.S1 + 31u, (byte)(0u));
        memory.WriteU16(c.S1 + 50u, (ushort)(c.V0));
      }
      // Restores RA, S1 and S0 from the slots written on entry and releases the 32 bytes.
      c.RA = memory.ReadU32(c.SP + 24u);
      c.S1 = memory.ReadU32(c.SP + 20u);
      c.S0 = memory.ReadU32(c.SP + 16u);
      c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Runs one frame of the entity at A0, held in S2 throughout. The step halfword at +44 selects
    /// a handler address from a table. The flag destroyed stops all further work once
    /// DestroyEntity_chi has run, and nextStep marks handlers whose finish advances +44.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityFallingStairs(CpuContext c, IMemory m) {
      PSMemory memory = (PSMemory)m;
      // Reserves 56 bytes and saves RA and S0 to S6 into slots that the epilogue reads back.
      c.SP = c.SP - 56u;
      memory.WriteU32(c.SP + 32u, c.S2);
      c.S2 = c.A0;
      memory.WriteU32(c.SP + 52u, c.RA);
      memory.WriteU32(c.SP + 48u, c.S6);
      memory.WriteU32(c.SP + 44u, c.S5);
      memory.WriteU32(c.SP + 40u, c.S4);
      memory.WriteU32(c.SP + 36u, c.S3);
      memory.WriteU32(c.SP + 28u, c.S1);
      memory.WriteU32(c.SP + 24u, c.S0);
      c.V1 = memory.ReadU16(c.S2 + 44u);
      // Only steps 0 to 4 have table entries; a step of 5 or more goes straight to the node update
      // near the end.
      c.V0 = unchecked((uint)(c.V1 < 0x5u ? 1 : 0));
      bool destroyed = false;
      if (c.V0 == 0u) {
        c.V0 = c.V1 << 2;
      } else {
        c.V0 = c.V1 << 2;
        // The table sits at 0x8019B180 (0x801A0000 - 0x4E80) with four bytes per step, e.g. step 3
        // reads the word at 0x8019B18C.
        c.At = 0x801A0000u;
        c.At = c.At + c.V0;
        c.V0 = memory.ReadU32(c.At - 0x4E80u);
        uint entry = c.V0;
        // An entry that matches none of the five inline handlers is run through the dispatcher,
        // and the method returns at once without the node update.
        if (entry != 0x8019D1FCu && entry != 0x8019D314u && entry != 0x8019D378u
            && entry != 0x8019D558u && entry != 0x8019D8B8u) {
          Dispatcher.Call(c, m, c.V0);
          return;
        }
        bool nextStep = false;
        // Handler at 0x8019D1FC: if the byte at 0x8003BE3E is nonzero the entity is destroyed and
        // nothing else runs this frame; the 0x8019D8B8 handler is the one that sets that byte to
        // 1.
        if (entry == 0x8019D1FCu) {
          c.V0 = 0x80040000u;
          c.V0 = memory.ReadU8(c.V0 - 0x41C2u);
          if (c.V0 == 0u) {
            c.S1 = 0u;
          } else {
            c.S1 = 0u;
            c.A0 = c.S2;
            c.RA = 0x8019D218u;
            DestroyEntity_chi(c, m);
            destroyed = true;
          }
          if (!destroyed) {
            // Sets +2 and +6 to 0xCF and 0x23F minus the halfwords at 0x8007308E and 0x80073092,
            // then initialises the entity with 0x8018067C in A0, which the intervening lines leave
            // untouched.
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x67Cu;
            c.V1 = 0x80070000u;
            c.V1 = memory.ReadU16(c.V1 + 0x308Eu);
            c.V0 = 0xCFu;
            c.V0 = c.V0 - c.V1;
            memory.WriteU16(c.S2 + 2u, (ushort)(c.V0));
            c.V1 = 0x80070000u;
            c.V1 = memory.ReadU16(c.V1 + 0x3092u);
            c.V0 = 0x23Fu;
            c.V0 = c.V0 - c.V1;
            memory.WriteU16(c.S2 + 6u, (ushort)(c.V0));
            c.RA = 0x8019D254u;
            InitializeEntity_chi(c, m);
            c.A1 = 0x80180000u;
            c.A1 = c.A1 + 0x974u;
            c.V0 = memory.ReadU8(c.S2 + 25u);
            c.A2 = 0x80180000u;
            c.A2 = c.A2 + 0x9BCu;
            memory.WriteU16(c.S2 + 86u, (ushort)(0u));
            c.V0 = c.V0 | 4u;
            memory.WriteU8(c.S2 + 25u, (byte)(c.V0));
            // Writes 17 halfwords into the array whose base address is the word at 0x80073084:
            // each slot index is a signed halfword from 0x80180974, doubled to a byte offset, and
            // each value comes from 0x801809BC. S1 counts 1..17, and the loop breaks right after
            // the 17th write.
            while (true) {
              Interrupts.Poll(c, m);
              c.S1 = c.S1 + 1u;
              c.V0 = unchecked((uint)((short)memory.ReadU16(c.A1)));
              c.A1 = c.A1 + 0x2u;
              c.A0 = memory.ReadU16(c.A2);
              c.V1 = 0x80070000u;
              c.V1 = memory.ReadU32(c.V1 + 0x3084u);
              c.V0 = c.V0 << 1;
              c.V0 = c.V0 + c.V1;
              memory.WriteU16(c.V0, (ushort)(c.A0));
              c.V0 = unchecked((uint)(((int)(c.S1)) < 0x11u ? 1 : 0));
              if (c.V0 == 0u) break;
              c.A2 = c.A2 + 0x2u;
            }
            c.A2 = c.A2 + 0x2u;
            c.A1 = 0x80180000u;
            c.A1 = c.A1 + 0x998u;
            c.A2 = 0x80180000u;
            c.A2 = c.A2 + 0x9E0u;
            c.S1 = 0u;
            // Clears 15 array slots whose indices start at 0x80180998.
            while (true) {
              Interrupts.Poll(c, m);
              c.S1 = c.S1 + 1u;
              c.V0 = unchecked((uint)((short)memory.ReadU16(c.A1)));
              c.V1 = 0x80070000u;
              c.V1 = memory.ReadU32(c.V1 + 0x3084u);
              c.V0 = c.V0 << 1;
              c.V0 = c.V0 + c.V1;
              memory.WriteU16(c.V0, (ushort)(0u));
              c.V0 = unchecked((uint)(((int)(c.S1)) < 0xFu ? 1 : 0));
              if (c.V0 == 0u) break;
              c.A1 = c.A1 + 0x2u;
            }
            // A1 now points just past those 15 indices, so the next loop fills 2 more slots with
            // values from 0x801809E0.
            c.A1 = c.A1 + 0x2u;
            c.S1 = 0u;
            while (true) {
              Interrupts.Poll(c, m);
              c.S1 = c.S1 + 1u;
              c.V0 = unchecked((uint)((short)memory.ReadU16(c.A1)));
              c.A1 = c.A1 + 0x2u;
              c.A0 = memory.ReadU16(c.A2);
              c.V1 = 0x80070000u;
              c.V1 = memory.ReadU32(c.V1 + 0x3084u);
              c.V0 = c.V0 << 1;
              c.V0 = c.V0 + c.V1;
              memory.WriteU16(c.V0, (ushort)(c.A0));
              c.V0 = unchecked((uint)(((int)(c.S1)) < 0x2u ? 1 : 0));
              if (c.V0 == 0u) break;
              c.A2 = c.A2 + 0x2u;
            }
            c.A2 = c.A2 + 0x2u;
          }
        }
        if (!destroyed) {
          // Shared by the first handler and the one at 0x8019D314. The step advances only when
          // three tests pass: the halfword at 0x800733DA plus the one at 0x8007308E lies in
          // 0x50..0xBF, the halfword at 0x800733DE plus the one at 0x80073092 lies in
          // 0x200..0x23F, and bit 0 of the word at 0x80072F20 is set.
          if (entry == 0x8019D1FCu || entry == 0x8019D314u) {
            c.S4 = 0x80070000u;
            c.S4 = unchecked((uint)((short)memory.ReadU16(c.S4 + 0x33DAu)));
            c.S3 = 0x80070000u;
            c.S3 = unchecked((uint)((short)memory.ReadU16(c.S3 + 0x33DEu)));
            c.V0 = 0x80070000u;
            c.V0 = unchecked((uint)((short)memory.ReadU16(c.V0 + 0x308Eu)));
            c.V1 = 0x80070000u;
            c.V1 = unchecked((uint)((short)memory.ReadU16(c.V1 + 0x3092u)));
            c.V0 = c.S4 + c.V0;
            c.S5 = c.S3 + c.V1;
            c.V0 = c.V0 - 0x50u;
            // Subtracting and then comparing unsigned tests a range in one step: a sum below 0x50
            // wraps to a huge value and fails, while 0x60 gives 0x10 and passes.
            c.V0 = unchecked((uint)(c.V0 < 0x70u ? 1 : 0));
            if (c.V0 == 0u) {
              c.S5 = c.S5 - 0x200u;
            } else {
              c.S5 = c.S5 - 0x200u;
              c.V0 = unchecked((uint)(c.S5 < 0x40u ? 1 : 0));
              if (c.V0 != 0u) {
                c.V0 = 0x80070000u;
                c.V0 = memory.ReadU32(c.V0 + 0x2F20u);
                c.V0 = c.V0 & 0x1u;
                if (c.V0 != 0u) {
                  nextStep = true;
                }
              }
            }
          } else if (entry == 0x8019D378u) {
            // Handler at 0x8019D378 clears the 17 slots filled by the first handler. It calls the
            // functions whose addresses are stored at 0x8003C7C0 and 0x8003C7DC with 1 and 0x644,
            // then spawns one child.
            c.V0 = 0x23u;
            memory.WriteU16(c.S2 + 86u, (ushort)(c.V0));
            c.A1 = 0x80180000u;
            c.A1 = c.A1 + 0x974u;
            c.S1 = 0u;
            while (true) {
              Interrupts.Poll(c, m);
              c.S1 = c.S1 + 1u;
              c.V0 = unchecked((uint)((short)memory.ReadU16(c.A1)));
              c.V1 = 0x80070000u;
              c.V1 = memory.ReadU32(c.V1 + 0x3084u);
              c.V0 = c.V0 << 1;
              c.V0 = c.V0 + c.V1;
              memory.WriteU16(c.V0, (ushort)(0u));
              c.V0 = unchecked((uint)(((int)(c.S1)) < 0x11u ? 1 : 0));
              if (c.V0 == 0u) break;
              c.A1 = c.A1 + 0x2u;
            }
            c.A1 = c.A1 + 0x2u;
            c.V0 = 0x80040000u;
            c.V0 = memory.ReadU32(c.V0 - 0x3840u);
            c.A0 = 0x1u;
            c.RA = 0x8019D3C8u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x80040000u;
            c.V0 = memory.ReadU32(c.V0 - 0x3824u);
            c.A0 = 0x644u;
            c.RA = 0x8019D3DCu;
            Dispatcher.Call(c, m, c.V0);
            // AllocEntity_chi gets A0 = 0x8007D858 and A1 = A0 + 0x1780. A zero result means no
            // child; only a non-null child is set up through CreateEntityFromEntity_chi and tagged
            // 0xC013 at +48.
            c.A0 = 0x80080000u;
            c.A0 = c.A0 - 0x27A8u;
            c.A1 = c.A0 + 0x1780u;
            c.RA = 0x8019D3ECu;
            AllocEntity_chi(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
              c.A0 = 0x2u;
            } else {
              c.A0 = 0x2u;
              c.A1 = c.S2;
              c.A2 = c.S0;
              c.RA = 0x8019D404u;
              CreateEntityFromEntity_chi(c, m);
              c.V0 = 0xC013u;
              memory.WriteU16(c.S0 + 48u, (ushort)(c.V0));
            }
            // The function whose address is at 0x8003C7E0 is called with 0x11 and 0x60. Its low 16
            // bits, sign-extended, are a block index. -1 leaves +124 at zero, so all node work
            // below is skipped.
            c.A0 = 0x11u;
            c.V0 = 0x80040000u;
            c.V0 = memory.ReadU32(c.V0 - 0x3820u);
            c.A1 = 0x60u;
            c.RA = 0x8019D424u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = unchecked((uint)(((int)(c.V0)) >> 16));
            c.V0 = 0xFFFFFFFFu;
            if (c.A0 == c.V0) {
              c.V0 = c.A0 << 1;
              memory.WriteU32(c.S2 + 124u, (uint)(0u));
            } else {
              // The shifts and adds multiply the index by 52: i + 2i = 3i, times 4 is 12i, plus i
              // is 13i, times 4 is 52i. E.g. index 2 gives 104, placing the block at 0x80087054.
              c.V0 = c.A0 << 1;
              c.V0 = c.V0 + c.A0;
              c.V0 = c.V0 << 2;
              c.V0 = c.V0 + c.A0;
              c.V0 = c.V0 << 2;
              c.V1 = 0x80080000u;
              c.V1 = c.V1 + 0x6FECu;
              c.S0 = c.V0 + c.V1;
              // Stores the index at +100 and the block address at +124, and sets bit 0x800000 in
              // the word at +52. The block gets the entity's +2 at its +8, the entity's +6 minus
              // 0x18 at its +10, and 0xA at +50.
              c.V0 = memory.ReadU32(c.S2 + 52u);
              memory.WriteU32(c.S2 + 100u, (uint)(c.A0));
              c.A0 = memory.ReadU16(c.S2 + 2u);
              c.V1 = 0x800000u;
              memory.WriteU32(c.S2 + 124u, (uint)(c.S0));
              c.V0 = c.V0 | c.V1;
              memory.WriteU32(c.S2 + 52u, (uint)(c.V0));
              memory.WriteU16(c.S0 + 8u, (ushort)(c.A0));
              c.V0 = memory.ReadU16(c.S2 + 6u);
              c.V1 = 0xAu;
              memory.WriteU16(c.S0 + 50u, (ushort)(c.V1));
              c.V0 = c.V0 - 0x18u;
              memory.WriteU16(c.S0 + 10u, (ushort)(c.V0));
              // The word at +0 of the block and of each node links to the next node, and zero ends
              // the chain. Each node is reset with +43 cleared so UpdateDustParticles skips it.
              // The last node visited is kept at +136 for the reset near the end.
              c.S0 = memory.ReadU32(c.S0 + 0u);
              if (c.S0 == 0u) {
                c.V1 = 0x60u;
              } else {
                c.V1 = 0x60u;
                c.A2 = 0x20u;
                c.V0 = 0x1u;
                c.A1 = 0xC0u;
                c.A0 = 0x8u;
                do {
                  Interrupts.Poll(c, m);
                  memory.WriteU8(c.S0 + 43u, (byte)(0u));
                  memory.WriteU8(c.S0 + 4u, (byte)(c.V1));
                  memory.WriteU8(c.S0 + 5u, (byte)(c.V1));
                  memory.WriteU8(c.S0 + 6u, (byte)(c.A2));
                  memory.WriteU8(c.S0 + 13u, (byte)(c.V0));
                  memory.WriteU8(c.S0 + 12u, (byte)(c.V0));
                  memory.WriteU16(c.S0 + 38u, (ushort)(c.A1));
                  memory.WriteU16(c.S0 + 50u, (ushort)(c.A0));
                  memory.WriteU32(c.S2 + 136u, (uint)(c.S0));
                  c.S0 = memory.ReadU32(c.S0 + 0u);
                } while (c.S0 != 0u);
              }
              // Makes 8 seeding attempts around the block's +8 and +10. S1 counts attempts, not
              // successes, so a zero from FindFirstUnkPrim_chi just loses that attempt. A found
              // node gets +43 = 1 and +31 = 0 so its first update seeds it, +8 offset by -2 or +2
              // ((random & 4) - 2) and +10 offset by 0..31.
              c.S1 = 0u;
              c.S0 = memory.ReadU32(c.S2 + 124u);
              c.S5 = 1u;
              c.S4 = unchecked((uint)((short)memory.ReadU16(c.S0 + 8u)));
              c.S3 = unchecked((uint)((short)memory.ReadU16(c.S0 + 10u)));
              do {
                Interrupts.Poll(c, m);
                c.S0 = memory.ReadU32(c.S2 + 124u);
                c.A0 = memory.ReadU32(c.S0 + 0u);
                c.RA = 0x8019D504u;
                FindFirstUnkPrim_chi(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                  c.S1 = c.S1 + 1u;
                } else {
                  c.S1 = c.S1 + 1u;
                  memory.WriteU8(c.S0 + 43u, (byte)(c.S5));
                  memory.WriteU8(c.S0 + 31u, (byte)(0u));
                  c.RA = 0x8019D51Cu;
                  Random_chi(c, m);
                  c.V0 = c.V0 & 0x4u;
                  c.V0 = c.S4 + c.V0;
                  c.V0 = c.V0 - 0x2u;
                  memory.WriteU16(c.S0 + 8u, (ushort)(c.V0));
                  c.RA = 0x8019D530u;
                  Random_chi(c, m);
                  c.V0 = c.V0 & 0x1Fu;
                  c.V0 = c.S3 + c.V0;
                  memory.WriteU16(c.S0 + 10u, (ushort)(c.V0));
                }
                c.V0 = unchecked((uint)(((int)(c.S1)) < 0x8u ? 1 : 0));
              } while (c.V0 != 0u);
            }
            // This handler advances the step whether or not a block was obtained.
            nextStep = true;
          } else if (entry == 0x8019D558u) {
            // Handler at 0x8019D558 works in sub-steps kept in the halfword at +46.
            c.V1 = memory.ReadU16(c.S2 + 46u);
            if (c.V1 == 0u) {
              // Sub-step 0 moves the entity, adds 0x4000 to the word at +12 and 0x12 to +30 each
              // frame, and makes 3 seeding attempts with +8 offsets of -3..+4 and +10 offsets of
              // 0..31.
              c.V0 = 0x1u;
              c.RA = 0x8019D580u;
              MoveEntity_chi(c, m);
              c.V1 = memory.ReadU32(c.S2 + 12u);
              c.V0 = memory.ReadU16(c.S2 + 30u);
              c.V1 = c.V1 + 0x4000u;
              memory.WriteU32(c.S2 + 12u, (uint)(c.V1));
              c.V1 = unchecked((uint)((short)memory.ReadU16(c.S2 + 6u)));
              c.V0 = c.V0 + 0x12u;
              memory.WriteU16(c.S2 + 30u, (ushort)(c.V0));
              c.V0 = 0x80070000u;
              c.V0 = unchecked((uint)((short)memory.ReadU16(c.V0 + 0x3092u)));
              c.A0 = memory.ReadU32(c.S2 + 124u);
              if (c.A0 == 0u) {
                c.S5 = c.V1 + c.V0;
              } else {
                c.S5 = c.V1 + c.V0;
                c.S0 = c.A0;
                c.S1 = 0u;
                c.S6 = 0x1u;
                c.S4 = unchecked((uint)((short)memory.ReadU16(c.S0 + 8u)));
                c.S3 = unchecked((uint)((short)memory.ReadU16(c.S0 + 10u)));
                do {
                  Interrupts.Poll(c, m);
                  c.S0 = memory.ReadU32(c.S2 + 124u);
                  c.A0 = memory.ReadU32(c.S0 + 0u);
                  c.RA = 0x8019D5DCu;
                  FindFirstUnkPrim_chi(c, m);
                  c.S0 = c.V0;
                  if (c.S0 == 0u) {
                    c.S1 = c.S1 + 1u;
                  } else {
                    c.S1 = c.S1 + 1u;
                    memory.WriteU8(c.S0 + 43u, (byte)(c.S6));
                    memory.WriteU8(c.S0 + 31u, (byte)(0u));
                    c.RA = 0x8019D5F4u;
                    Random_chi(c, m);
                    c.V0 = c.V0 & 0x7u;
                    c.V0 = c.S4 + c.V0;
                    c.V0 = c.V0 - 0x3u;
                    memory.WriteU16(c.S0 + 8u, (ushort)(c.V0));
                    c.RA = 0x8019D608u;
                    Random_chi(c, m);
                    c.V0 = c.V0 & 0x1Fu;
                    c.V0 = c.S3 + c.V0;
                    memory.WriteU16(c.S0 + 10u, (ushort)(c.V0));
                  }
                  c.V0 = unchecked((uint)(((int)(c.S1)) < 0x3u ? 1 : 0));
                } while (c.V0 != 0u);
              }
              // While +6 plus the halfword at 0x80073092 stays below 0x2A0 nothing more happens.
              // Once it reaches 0x2A0, +6 is clamped to 0x29F minus that halfword, and the
              // function at 0x8003C7DC is called with 0x655. A child tagged 0xC011 is spawned, 8
              // attempts seed nodes around the entity's +2/+6 with +10 offsets of 0..3, and +46
              // moves to sub-step 1.
              c.V0 = unchecked((uint)(((int)(c.S5)) < 0x2A0u ? 1 : 0));
              if (c.V0 != 0u) {
                c.V0 = 0x29Fu;
              } else {
                c.V0 = 0x29Fu;
                c.V1 = 0x80070000u;
                c.V1 = memory.ReadU16(c.V1 + 0x3092u);
                c.V0 = c.V0 - c.V1;
                memory.WriteU16(c.S2 + 6u, (ushort)(c.V0));
                c.V0 = 0x80040000u;
                c.V0 = memory.ReadU32(c.V0 - 0x3824u);
                c.A0 = 0x655u;
                c.RA = 0x8019D654u;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 0x80080000u;
                c.A0 = c.A0 - 0x27A8u;
                c.A1 = c.A0 + 0x1780u;
                c.RA = 0x8019D664u;
                AllocEntity_chi(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                  c.A0 = 0x2u;
                } else {
                  c.A0 = 0x2u;
                  c.A1 = c.S2;
                  c.A2 = c.S0;
                  c.RA = 0x8019D67Cu;
                  CreateEntityFromEntity_chi(c, m);
                  c.V0 = 0xC011u;
                  memory.WriteU16(c.S0 + 48u, (ushort)(c.V0));
                }
                c.V0 = memory.ReadU32(c.S2 + 124u);
                if (c.V0 != 0u) {
                  c.S1 = 0u;
                  c.S5 = 0x1u;
                  c.S4 = unchecked((uint)((short)memory.ReadU16(c.S2 + 2u)));
                  c.S3 = unchecked((uint)((short)memory.ReadU16(c.S2 + 6u)));
                  do {
                    Interrupts.Poll(c, m);
                    c.S0 = memory.ReadU32(c.S2 + 124u);
                    c.A0 = memory.ReadU32(c.S0 + 0u);
                    c.RA = 0x8019D6B8u;
                    FindFirstUnkPrim_chi(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0u) {
                      c.S1 = c.S1 + 1u;
                    } else {
                      c.S1 = c.S1 + 1u;
                      memory.WriteU8(c.S0 + 43u, (byte)(c.S5));
                      memory.WriteU8(c.S0 + 31u, (byte)(0u));
                      c.RA = 0x8019D6D0u;
                      Random_chi(c, m);
                      c.V0 = c.V0 & 0x7u;
                      c.V0 = c.S4 + c.V0;
                      c.V0 = c.V0 - 0x3u;
                      memory.WriteU16(c.S0 + 8u, (ushort)(c.V0));
                      c.RA = 0x8019D6E4u;
                      Random_chi(c, m);
                      c.V0 = c.V0 & 0x3u;
                      c.V0 = c.S3 + c.V0;
                      memory.WriteU16(c.S0 + 10u, (ushort)(c.V0));
                    }
                    c.V0 = unchecked((uint)(((int)(c.S1)) < 0x8u ? 1 : 0));
                  } while (c.V0 != 0u);
                }
                c.V0 = memory.ReadU16(c.S2 + 46u);
                c.V0 = c.V0 + 0x1u;
                memory.WriteU16(c.S2 + 46u, (ushort)(c.V0));
              }
            } else {
              // Sub-step 1 takes a growing amount off +30: the counter at +132 is subtracted and
              // then incremented, so starting from 0 the drops are 0, 1, 2 and so on. Any other
              // +46 value does nothing here.
              c.V0 = 0x1u;
              if (c.V1 == c.V0) {
                c.V0 = memory.ReadU16(c.S2 + 30u);
                c.A0 = memory.ReadU16(c.S2 + 132u);
                c.V1 = memory.ReadU16(c.S2 + 132u);
                c.V0 = c.V0 - c.A0;
                c.V1 = c.V1 + 0x1u;
                memory.WriteU16(c.S2 + 30u, (ushort)(c.V0));
                c.V0 = 0x74u;
                memory.WriteU16(c.S2 + 132u, (ushort)(c.V1));
                c.V1 = 0x80070000u;
                c.V1 = unchecked((uint)((short)memory.ReadU16(c.V1 + 0x308Eu)));
                c.A0 = 0x2C0u;
                c.S4 = c.V0 - c.V1;
                c.V0 = 0x80070000u;
                c.V0 = unchecked((uint)((short)memory.ReadU16(c.V0 + 0x3092u)));
                c.V1 = unchecked((uint)((short)memory.ReadU16(c.S2 + 30u)));
                // While +30 stays non-negative nothing else happens. Once it goes negative it is
                // zeroed, and the functions at 0x8003C7DC and 0x8003C7C0 are called with 0x655 and
                // 1. A child tagged 0xC010 is placed at 0x74 and 0x2C0 minus the halfwords at
                // 0x8007308E and 0x80073092, and 8 attempts seed nodes there. +44 is then advanced
                // directly rather than through nextStep.
                if (((int)(c.V1)) >= 0) {
                  c.S3 = c.A0 - c.V0;
                } else {
                  c.S3 = c.A0 - c.V0;
                  memory.WriteU16(c.S2 + 30u, (ushort)(0u));
                  c.V0 = 0x80040000u;
                  c.V0 = memory.ReadU32(c.V0 - 0x3824u);
                  c.A0 = 0x655u;
                  c.RA = 0x8019D770u;
                  Dispatcher.Call(c, m, c.V0);
                  c.V0 = 0x80040000u;
                  c.V0 = memory.ReadU32(c.V0 - 0x3840u);
                  c.A0 = 0x1u;
                  c.RA = 0x8019D784u;
                  Dispatcher.Call(c, m, c.V0);
                  c.A0 = 0x80080000u;
                  c.A0 = c.A0 - 0x27A8u;
                  c.A1 = c.A0 + 0x1780u;
                  c.RA = 0x8019D794u;
                  AllocEntity_chi(c, m);
                  c.S0 = c.V0;
                  if (c.S0 == 0u) {
                    c.A0 = 0x6u;
                  } else {
                    c.A0 = 0x6u;
                    c.A1 = c.S0;
                    c.RA = 0x8019D7A8u;
                    CreateEntityFromCurrentEntity_chi(c, m);
                    c.V0 = 0xC010u;
                    memory.WriteU16(c.S0 + 48u, (ushort)(c.V0));
                    memory.WriteU16(c.S0 + 2u, (ushort)(c.S4));
                    memory.WriteU16(c.S0 + 6u, (ushort)(c.S3));
                  }
                  c.V0 = memory.ReadU32(c.S2 + 124u);
                  if (c.V0 != 0u) {
                    c.S1 = 0u;
                    c.S5 = 0x1u;
                    do {
                      Interrupts.Poll(c, m);
                      c.S0 = memory.ReadU32(c.S2 + 124u);
                      c.A0 = memory.ReadU32(c.S0 + 0u);
                      c.RA = 0x8019D7E4u;
                      FindFirstUnkPrim_chi(c, m);
                      c.S0 = c.V0;
                      if (c.S0 == 0u) {
                        c.S1 = c.S1 + 1u;
                      } else {
                        c.S1 = c.S1 + 1u;
                        memory.WriteU8(c.S0 + 43u, (byte)(c.S5));
                        memory.WriteU8(c.S0 + 31u, (byte)(0u));
                        c.RA = 0x8019D7FCu;
                        Random_chi(c, m);
                        c.V0 = c.V0 & 0x7u;
                        c.V0 = c.S4 + c.V0;
                        c.V0 = c.V0 - 0x3u;
                        memory.WriteU16(c.S0 + 8u, (ushort)(c.V0));
                        c.RA = 0x8019D810u;
                        Random_chi(c, m);
                        c.V0 = c.V0 & 0x3u;
                        c.V0 = c.S3 + c.V0;
                        memory.WriteU16(c.S0 + 10u, (ushort)(c.V0));
                      }
                      c.V0 = unchecked((uint)(((int)(c.S1)) < 0x8u ? 1 : 0));
                    } while (c.V0 != 0u);
                  }
                  c.V0 = memory.ReadU16(c.S2 + 44u);
                  c.V0 = c.V0 + 0x1u;
                  memory.WriteU16(c.S2 + 44u, (ushort)(c.V0));
                }
              }
            }
            // After any sub-step, S4 becomes +2 minus the halfword at 0x800733DA; the unsigned
            // compare means only differences of 0..127 go on, and negative ones fail.
            c.A0 = unchecked((uint)((short)memory.ReadU16(c.S2 + 2u)));
            c.V0 = 0x80070000u;
            c.V0 = unchecked((uint)((short)memory.ReadU16(c.V0 + 0x33DAu)));
            c.V1 = unchecked((uint)((short)memory.ReadU16(c.S2 + 6u)));
            c.S4 = c.A0 - c.V0;
            c.V0 = unchecked((uint)(c.S4 < 0x80u ? 1 : 0));
            if (c.V0 == 0u) {
              c.S0 = c.V1 - 0x1Fu;
            } else {
              c.S0 = c.V1 - 0x1Fu;
              // rsin gets 0x100 minus +30. Its product with S4 is shifted right 12, treating the
              // result as fixed point with 4096 as one. E.g. S4 = 0x40 and a result of 0x800 give
              // 0x20, which is added to +6 - 0x1F - 0x18.
              c.V0 = unchecked((uint)((short)memory.ReadU16(c.S2 + 30u)));
              c.A0 = 0x100u;
              c.A0 = c.A0 - c.V0;
              c.RA = 0x8019D868u;
              SoTN_main.rsin(c, m);
              // Only the low word LO is used below.
              c.LO = (uint)unchecked((long)(((int)(c.S4))) * ((long)((int)(c.V0))));
              c.HI = (uint)(unchecked((long)(((int)(c.S4))) * ((long)((int)(c.V0)))) >> 32);
              c.V1 = 0x80070000u;
              c.V1 = unchecked((uint)((short)memory.ReadU16(c.V1 + 0x33DEu)));
              c.V0 = c.LO;
              c.V0 = unchecked((uint)(((int)(c.V0)) >> 12));
              c.V0 = c.S0 + c.V0;
              c.V0 = c.V0 - 0x18u;
              // S3 is that value minus the halfword at 0x800733DE. When S3 is zero or negative,
              // the halfword becomes itself + 1 + S3, and bits 0x41 are set in the word at
              // 0x80072F20. E.g. 0x100 against 0x110 gives S3 = -0x10 and stores 0x101.
              c.S3 = c.V0 - c.V1;
              if (((int)(c.S3)) > 0) {
                c.V0 = c.V1;
              } else {
                c.V0 = c.V1;
                c.V0 = c.V0 + 0x1u;
                c.A0 = 0x80070000u;
                c.A0 = c.A0 + 0x2F20u;
                c.V1 = memory.ReadU32(c.A0 + 0u);
                c.V0 = c.V0 + c.S3;
                c.At = 0x80070000u;
                memory.WriteU16(c.At + 0x33DEu, (ushort)(c.V0));
                c.V1 = c.V1 | 0x41u;
                memory.WriteU32(c.A0 + 0u, (uint)(c.V1));
              }
            }
          } else {
            // Handler at 0x8019D8B8 fills 16 slots from the indices at 0x80180998 and values at
            // 0x801809BC, then writes 0x1BA to a 17th slot at the next index. It clears +86 and
            // sets the byte at 0x8003BE3E to 1, which makes the first handler destroy any entity
            // that later runs at step 0.
            c.A1 = 0x80180000u;
            c.A1 = c.A1 + 0x998u;
            c.A2 = 0x80180000u;
            c.A2 = c.A2 + 0x9BCu;
            c.S1 = 0u;
            while (true) {
              Interrupts.Poll(c, m);
              c.S1 = c.S1 + 1u;
              c.V0 = unchecked((uint)((short)memory.ReadU16(c.A1)));
              c.A1 = c.A1 + 0x2u;
              c.A0 = memory.ReadU16(c.A2);
              c.V1 = 0x80070000u;
              c.V1 = memory.ReadU32(c.V1 + 0x3084u);
              c.V0 = c.V0 << 1;
              c.V0 = c.V0 + c.V1;
              memory.WriteU16(c.V0, (ushort)(c.A0));
              c.V0 = unchecked((uint)(((int)(c.S1)) < 0x10u ? 1 : 0));
              if (c.V0 == 0u) break;
              c.A2 = c.A2 + 0x2u;
            }
            c.A2 = c.A2 + 0x2u;
            c.V0 = unchecked((uint)((short)memory.ReadU16(c.A1)));
            c.V1 = 0x80070000u;
            c.V1 = memory.ReadU32(c.V1 + 0x3084u);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            c.V1 = 0x1BAu;
            memory.WriteU16(c.V0, (ushort)(c.V1));
            c.V0 = 0x1u;
            memory.WriteU16(c.S2 + 86u, (ushort)(0u));
            c.At = 0x80040000u;
            memory.WriteU8(c.At - 0x41C2u, (byte)(c.V0));
            nextStep = true;
          }
          // Only handlers that set nextStep advance +44 here; the 0x8019D558 handler advances it
          // inside its own sub-step 1 instead.
          if (nextStep) {
            c.V0 = memory.ReadU16(c.S2 + 44u);
            c.V0 = c.V0 + 0x1u;
            memory.WriteU16(c.S2 + 44u, (ushort)(c.V0));
          }
        }
      }
      // Reached by every path that did not destroy the entity or go through the dispatcher,
      // including steps 5 and up; nothing happens unless a block is linked at +124.
      if (!destroyed) {
        c.V0 = memory.ReadU32(c.S2 + 124u);
        if (c.V0 != 0u) {
          // Walks the chain from the block's link word and updates each node whose +43 is nonzero;
          // nodes cleared by the reset loop or switched off by UpdateDustParticles are skipped.
          c.S0 = memory.ReadU32(c.V0 + 0u);
          if (c.S0 != 0u) {
            do {
              Interrupts.Poll(c, m);
              c.V0 = memory.ReadU8(c.S0 + 43u);
              if (c.V0 != 0u) {
                c.A0 = c.S0;
                c.RA = 0x8019D970u;
                UpdateDustParticles(c, m);
              }
              c.S0 = memory.ReadU32(c.S0 + 0u);
            } while (c.S0 != 0u);
          }
          // On every frame the node recorded at +136 has +12, +13, +8 and +10 cleared and 2
          // written to +50.
          c.S0 = memory.ReadU32(c.S2 + 136u);
          c.V0 = 0x2u;
          memory.WriteU8(c.S0 + 13u, (byte)(0u));
          memory.WriteU8(c.S0 + 12u, (byte)(0u));
          memory.WriteU16(c.S0 + 10u, (ushort)(0u));
          memory.WriteU16(c.S0 + 8u, (ushort)(0u));
          memory.WriteU16(c.S0 + 50u, (ushort)(c.V0));
        }
      }
      // Restores RA and S0 to S6 from the slots written on entry and releases the 56 bytes.
      c.RA = memory.ReadU32(c.SP + 52u);
      c.S6 = memory.ReadU32(c.SP + 48u);
      c.S5 = memory.ReadU32(c.SP + 44u);
      c.S4 = memory.ReadU32(c.SP + 40u);
      c.S3 = memory.ReadU32(c.SP + 36u);
      c.S2 = memory.ReadU32(c.SP + 32u);
      c.S1 = memory.ReadU32(c.SP + 28u);
      c.S0 = memory.ReadU32(c.SP + 24u);
      c.SP = c.SP + 56u;
    }

  }
}
