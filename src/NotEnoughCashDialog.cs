using UnityEngine;

// Placeholder type for an unused dialog field.
public class NotEnoughCashDialog {}
