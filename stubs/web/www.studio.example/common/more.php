{
  "moreGames": [
    [
      "Block Drop",
      "Stack falling blocks and clear full rows before the tower tops out.",
      "blockdrop",
      "https://store.example/apps/blockdrop"
    ],
    [
      "Pebble Stack",
      "Balance smooth pebbles into the tallest pile you can.",
      "pebblestack",
      "https://store.example/apps/pebblestack"
    ],
    [
      "Paper Glide",
      "Fold, launch and steer a paper plane as far as the wind will carry it.",
      "paperglide",
      "https://store.example/apps/paperglide"
    ]
  ]
}
